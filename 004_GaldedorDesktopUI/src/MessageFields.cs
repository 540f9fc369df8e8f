namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Property names of an alert's JavaProperties that HtmlTemplateValidator reads.
    /// </summary>
    public static class MessageFields
    {
        /// <summary>
        /// The alert's HTML template.
        /// </summary>
        public const string HTMLTEMPLATE = "HtmlTemplate";

        /// <summary>
        /// Prefix of the property that fills a template's HTMLVAR{{Name}} placeholder:
        /// HTMLVAR_Name, spaces in the name as underscores.
        /// </summary>
        public const string HTMLVAR = "HTMLVAR_";

        /// <summary>
        /// A placeholder whose name holds this carries a URL.
        /// </summary>
        public const string GALDEDORURL = "URL";

        /// <summary>
        /// The template's signature.
        /// </summary>
        public const string MSGSIGN = "MsgSig";

        public const string EXCEPTIONMSG = "Could not fill template placeholder ";
    }
}
