using System.Web.UI.WebControls;

// Host shim: Mono's GridView sets its footer row's visibility from ShowFooter when it renders, where
// ASP.NET keeps what the page set. Web.config maps asp:GridView to this class, so that the control's
// FooterRow.Visible = false hides the footer as the code means.
public class FooterRowGridView : GridView
{
    protected override void PrepareControlHierarchy()
    {
        bool footerVisible = FooterRow == null || FooterRow.Visible;
        base.PrepareControlHierarchy();
        if (FooterRow != null)
        {
            FooterRow.Visible = footerVisible;
        }
    }
}
