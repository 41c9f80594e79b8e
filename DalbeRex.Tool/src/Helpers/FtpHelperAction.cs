/*
 * Defines four named stages of an FTP helper's work, from downloading through deleting the
 * archive.
 */
namespace DalbeRex.Tool.Helpers
{
    public enum FtpHelperAction
    {
        Downloading,
        WritingToDisk,
        Extracting,
        DeletingArchive
    }
}
