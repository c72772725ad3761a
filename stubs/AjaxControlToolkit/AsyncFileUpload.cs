// Stand-in for AjaxControlToolkit's AsyncFileUpload: as soon as a file is chosen, the browser posts
// the page's form with that file on its own (marked with AsyncFileUploadID); on that post the control
// raises UploadedComplete, keeps the file's name and bytes and ends the request before any other
// control's event, so the instance answers for the file on a later request.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class AsyncFileUploadEventArgs : EventArgs
    {
    }

    public delegate void AsyncFileUploadEventHandler(object sender, AsyncFileUploadEventArgs e);

    public class AsyncFileUpload : WebControl
    {
        const string UploadKey = "AsyncFileUploadID";

        // Posts the form, with its view state and this input's file, but no event target.
        const string UploadScript = "var f = this.form, d = new FormData(f); d.set('__EVENTTARGET', ''); d.set('__EVENTARGUMENT', '');"
            + " fetch(f.action + (f.action.indexOf('?') < 0 ? '?' : '&') + '" + UploadKey + "=' + this.id, { method: 'POST', body: d, credentials: 'same-origin' });";

        byte[] fileBytes;

        public event AsyncFileUploadEventHandler UploadedComplete;

        public HttpPostedFile PostedFile { get; private set; }

        public Stream FileContent
        {
            get { return new MemoryStream(fileBytes); }
        }

        public byte[] GetBytesFromStream(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            HttpPostedFile file = Page.Request.Files[UniqueID];
            if (Page.Request.QueryString[UploadKey] != ClientID || file == null || file.FileName == "")
            {
                return;
            }
            PostedFile = file;
            fileBytes = GetBytesFromStream(file.InputStream);
            if (UploadedComplete != null)
            {
                UploadedComplete(this, new AsyncFileUploadEventArgs());
            }
            Page.Response.Clear();
            Page.Response.End();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute("onchange", UploadScript);
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
