/*
 * Declares the contract a plugin implements to offer controls by image, name and type name, a
 * default window control, and accepted file headers. It also saves and opens projects against that
 * window.
 */
using System.Drawing;

namespace Calriren.Win.Motif
{
    public struct FileHeader
    {
        /// <summary>
        /// Paired with an untyped object value.
        /// </summary>
        public bool IsString;
        public object HeaderValue;

        public FileHeader(bool isString, object headerValue)
        {
            IsString = isString;
            HeaderValue = headerValue;
        }
    }

    public interface IMotifPlugin
    {
        bool ProjectChanged { get; set; }
        Bitmap[] ControlListImages { get; }
        string[] ControlListNames { get; }
        IEmbeddedControl DefaultWindowControl { get; }
        string ProjectTypeName { get; }
        FileHeader[] AcceptedHeaders { get; }
        IEmbeddedControl ControlByTypeName(string typeName);

        /// <summary>
        /// Both project calls report their outcome as a bool.
        /// </summary>
        bool SaveProject(string filename, IEmbeddedControl defaultWindow);
        bool OpenProject(string filename, int headerIndex, IEmbeddedControl defaultWindow);
    }
}
