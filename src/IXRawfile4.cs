/*
 * Declares an empty IXRawfile4 interface in MSFileReaderLib.
 */
namespace MSFileReaderLib
{
    public interface IXRawfile4
    {
    }
}
