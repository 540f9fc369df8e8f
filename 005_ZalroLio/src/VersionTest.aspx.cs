/*
 * On first load, builds one status line from the middleware service's version and its HTML system
 * status, then adds the machine name and page path. Each remote call that fails is logged and
 * replaced by fixed text, so the page still renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ZalroLio.GaldedorMiddlewareCXF;
using Galdedor.PKI;
using Galdedor.Core;
using log4net;
using System.Reflection;

public partial class VersionTest : System.Web.UI.Page
{
    protected String resultsString { get; set; }
    GaldedorMiddlewareServiceWse serviceWrapper;
    public static ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    protected void Page_Load(object sender, EventArgs e)
    {
        serviceWrapper = new GaldedorMiddlewareServiceWse();
        resultsString = "";
        

        // On postback nothing is fetched and resultsString stays empty.
        if (!Page.IsPostBack)
        {
            // getVersionInformation catches its own errors, so this always yields either the
            // version or a fallback message.
            resultsString = getVersionInformation();

            try
            {
                resultsString += " - System Status: ";
                String statusString = serviceWrapper.getSystemStatusHTML();
                // A null or empty status is read as no errors.
                if (statusString == null || "".Equals(statusString))
                {
                    resultsString += "No Errors";
                }
                else
                {
                    resultsString += statusString;
                }
            }
            catch (Exception ex)
            {
                logger.Error("Could not retrieve system error information.", ex);
                resultsString += " Could not retrieve system error information.";
            }

            // The result looks like "<version> - System Status: No Errors - HOST -
            // ~/VersionTest.aspx".
            resultsString = string.Format("{0} - {1} - {2}", resultsString, Environment.MachineName, this.Page.AppRelativeVirtualPath);
        }
    }

    private String getVersionInformation()
    {
        try
        {
            return serviceWrapper.getVersion();
        }
        catch (Exception ex)
        {
            logger.Error("Could not retrieve the web service version.", ex);
            return "Could not connect to web service.";
        }
    }
}
