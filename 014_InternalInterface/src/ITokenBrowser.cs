/*
 * Read a browser's rows and cells by string directory token; the manager adds producing and
 * closing browsers, folder content, and a write-only app session.
 */
namespace InternalInterface
{
    #region ITokenBrowser


    public interface ITokenBrowser
    {
        /// <summary>
        /// This overload also takes column info and yields the cell value, not just its label.
        /// </summary>
        IErrorStatus GetCellValue(IPDMTableConfigColumn colInfo, string dirToken, string entryName, int nRow, int nCol, out string label, out object cellValue);
        IErrorStatus GetCellValue(string dirToken, string entryName, int nRow, int nCol, out string label);
        IErrorStatus GetEntryName(string dirToken, int nRow, out IItemInfo entryName);
        IErrorStatus GetRowCount(string dirToken, out int nRowCount);
    }
    #endregion

    #region ITokenBrowserManager

    public interface ITokenBrowserManager : ITokenBrowserProducer, ITokenBrowser, IFolderContent
    {
        IAppSession AppSession { set; }
    }
    #endregion
}
