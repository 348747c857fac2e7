/*
 * Page with an empty load handler; it adds no server-side behaviour.
 */
using System;
using System.Web;

public partial class member_app_lt_index_Ot : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
