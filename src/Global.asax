<%@ Application Language="C#" %>
<script runat="server">
    // Copies the appSettings of Web.config into Application, where the pages read them.
    void Application_Start(object sender, EventArgs e)
    {
        foreach (string key in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
            Application[key] = System.Configuration.ConfigurationManager.AppSettings[key];
    }
</script>
