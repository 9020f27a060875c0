namespace InternalInterface
{
    #region ITokenBrowserProducer

    // ITokenBrowserProducer
    public interface ITokenBrowserProducer
    {
        /*! 
            \brief  Retrieve the browser object.

            \return IBrowser The browser object

        */
        IBrowser GetBrowser(string dirToken);
        /// <summary>
        /// Builds a browser from items and a table configuration supplied by the caller rather than
        /// from an existing dirToken. PDMBrowserType selects DEFAULT or SEARCH.
        /// </summary>
        IBrowser GetBrowser(PDMBrowserType type, string protocol, IItemInfo[] items, PDMAttrIndex[] tableConfig);

        /*! 
            \brief  Retrieve or create a token browser mechanism.

            \param [out] dirToken RESULT: The browser token.

            \return IErrorStatus The error status object

        */
        IErrorStatus GetBrowser(string signature, ILocalName name, string filter, PDMBrowserOpenMode mode, out PDMBrowserOpenRes dirToken);

        /*! 
            \brief  Closes a token browser token.

            \return IErrorStatus The error status object

        */
        IErrorStatus CloseBrowser(string dirToken);

        /// <summary>
        /// Frees up all the browsers registered.
        /// </summary>
        void FreeAll();
    }
    #endregion
}
