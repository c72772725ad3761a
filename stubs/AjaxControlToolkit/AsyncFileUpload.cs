// Stand-in for AjaxControlToolkit's AsyncFileUpload: a plain file input that raises
// UploadedComplete on the post that carries its file (no asynchronous upload frame).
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
        public event AsyncFileUploadEventHandler UploadedComplete;

        public HttpPostedFile PostedFile
        {
            get { return Page.Request.Files[UniqueID]; }
        }

        public Stream FileContent
        {
            get { return PostedFile.InputStream; }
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
            if (PostedFile != null && PostedFile.FileName != "" && UploadedComplete != null)
            {
                UploadedComplete(this, new AsyncFileUploadEventArgs());
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.Form.Enctype = "multipart/form-data";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
