/*
 * Page that the login page redirects to with MessageStr 0, 1 or 2; this code-behind never reads
 * that value, and Page_Load is empty.
 */
namespace WebTm
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// 登入成功
    /// </summary>
    public partial class w8loginok : System.Web.UI.Page
    {    
        protected void Page_Load(object sender, System.EventArgs e)
        {
        
        }

        #region Web Form 设计器生成的代码
  
        protected override void OnInit(EventArgs e)
        {
            // Called before base.OnInit so that anything wired up there exists before the Init
            // event is raised.
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent()
        {    
 
        }
        #endregion
    }
}
