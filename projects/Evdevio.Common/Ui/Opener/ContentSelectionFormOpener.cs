using System.Collections.Generic;
using Evdevio.Message.Service;

namespace Evdevio.Ui.Opener
{
    /// <summary>
    /// Shows ContentSelectionForm modally on the thread that runs OpenForm and keeps the choice.
    /// </summary>
    public class ContentSelectionFormOpener
    {
        public string CustomerName { get; set; }
        public List<ContentItem> ContentList { get; set; }

        public ContentItem SelectedContent { get; private set; }

        public void OpenForm()
        {
            using (ContentSelectionForm form = new ContentSelectionForm(CustomerName, ContentList))
            {
                form.TopMost = true;
                form.ShowDialog();
                SelectedContent = form.SelectedContent;
            }
        }
    }
}
