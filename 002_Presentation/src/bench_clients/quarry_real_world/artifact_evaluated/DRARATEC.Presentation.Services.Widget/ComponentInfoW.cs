/*
 * Shows a component's information: a title, a picture loaded from a file path, an info heading,
 * read-only rich text and a scrollable panel of link labels. Initialize builds these child
 * controls and places them on a grid. RegisterEvents then subscribes to event 52, and
 * OnUpdateComponentInfo spreads that event's COMPONENT_INFO payload over the picture, heading,
 * text and links. Each update replaces the previous links, and clicking one starts the default
 * browser with its URL.
 */
namespace DRARATEC.Presentation.Services.Widget
{
    internal partial class ComponentInfoW : PanelW
    {
        private PictureBoxW m_bitmapBox;
        private System.Windows.Forms.Label m_title;
        private System.Windows.Forms.Label m_linksLabel;
        private System.Windows.Forms.Label m_infoTitle;
        private System.Windows.Forms.RichTextBox m_info;
        private System.Windows.Forms.RichTextBox m_textBox;
        private System.Windows.Forms.Panel m_linksPanel;
        private System.Drawing.Bitmap m_bitmap;

        /// <summary>
        /// Creates every child control the setters, getters and event handler use, so it must run
        /// before any Set call or event 52.
        /// </summary>
        public void Initialize()
        {
            m_bitmap = null;
            m_bitmapBox = new PictureBoxW();
            m_title = new System.Windows.Forms.Label();
            m_title.Font = new System.Drawing.Font("Arial", (float)9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_title.BackColor = System.Drawing.SystemColors.Window;
            m_title.ForeColor = System.Drawing.SystemColors.WindowText;
            m_title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            m_info = new System.Windows.Forms.RichTextBox();
            m_info.Font = new System.Drawing.Font("Verdana", (float)8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_info.BackColor = System.Drawing.SystemColors.Window;
            m_info.ForeColor = System.Drawing.SystemColors.WindowText;
            m_info.Multiline = true;
            m_info.WordWrap = true;
            m_info.ReadOnly = true;
            m_info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_info.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            m_infoTitle = new System.Windows.Forms.Label();
            m_infoTitle.Font = new System.Drawing.Font("Arial", (float)14, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_infoTitle.BackColor = System.Drawing.SystemColors.Window;
            m_infoTitle.ForeColor = System.Drawing.SystemColors.WindowText;
            m_infoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            DefineGrid(21, 6);
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            m_linksPanel = new System.Windows.Forms.Panel();
            m_linksPanel.AutoScroll = true;
            PlaceItem(m_title, 1, 1, 9, 1, true);
            PlaceItem(m_bitmapBox, 2, 1, 9, 6, true);
            PlaceItem(m_infoTitle, 1, 10, 11, 1, true);
            PlaceItem(m_info, 2, 10, 11, 4, true);
            PlaceItem(m_linksPanel, 6, 10, 11, 2, true);
        }

        public void RegisterEvents()
        {
            RegisterHandler(52, new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(OnUpdateComponentInfo));
        }

        /// <summary>
        /// The old bitmap is detached from the box before it is disposed, so the box never holds a
        /// disposed image; disposing it also releases the file GDI+ keeps open for a bitmap loaded
        /// from a path. If the new path cannot be loaded, the constructor throws and leaves the box
        /// empty and m_bitmap null.
        /// </summary>
        public void SetInfoBitmapPath(string bitmapPath)
        {
            if (m_bitmap != null)
            {
                m_bitmapBox.Image = null;
                m_bitmap.Dispose();
                m_bitmap = null;
            }
            m_bitmap = new System.Drawing.Bitmap(bitmapPath);
            m_bitmapBox.Image = m_bitmap;
        }

        public void SetTitle(string title)
        {
            m_title.Text = title;
        }

        public void SetInfoTitle(string infoTitle)
        {
            m_infoTitle.Text = infoTitle;
        }

        public void SetTextInfo(string info)
        {
            m_info.Text = info;
        }

        public void AddLinkLabel(System.Windows.Forms.LinkLabel linkLabel)
        {
        }

        public void RemoveLinkLabel(System.Windows.Forms.LinkLabel linkLabel)
        {
        }

        /// <summary>
        /// Returns whatever the box shows, which is the last bitmap SetInfoBitmapPath loaded, or
        /// null before the first load.
        /// </summary>
        public System.Drawing.Bitmap GetInfoBitmap()
        {
            return (System.Drawing.Bitmap)m_bitmapBox.Image;
        }

        public string GetTitle()
        {
            return m_title.Text;
        }

        public string GetTextInfo()
        {
            return m_info.Text;
        }

        public string GetInfoTitle()
        {
            return m_infoTitle.Text;
        }

        public void OnUpdateComponentInfo(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
        {
            // Payloads of other data types are ignored. The bitmap is loaded first, so if loading
            // throws, the heading, text and links keep their old values.
            if (args.GetDataType() == DRARATEC.Presentation.Services.MVCFramework.DataType.COMPONENT_INFO)
            {
                DRARATEC.Presentation.Services.MVCFramework.ComponentInfoData compInfoData = (DRARATEC.Presentation.Services.MVCFramework.ComponentInfoData)args.GetData();
                SetInfoBitmapPath(compInfoData.GetBitmapPath());
                SetInfoTitle(compInfoData.GetInfoTitle());
                SetTextInfo(compInfoData.GetInfo());
                // GetLinks must return a list, even an empty one, because AddLinks reads its
                // Count.
                AddLinks(compInfoData.GetLinks());
            }
        }

        /// <summary>
        /// Replaces the panel's contents. The old controls are disposed, and if the list has
        /// entries a bold heading goes at the top with one link label per usable entry stacked
        /// beneath it. With a heading 15 pixels high and links 16 pixels high, the first link sits
        /// at y = 15 and the second at 15 + 16 + 5 = 36.
        /// </summary>
        private void AddLinks(System.Collections.ArrayList links)
        {
            RemoveLinks();
            // An empty list leaves the panel empty, with no heading.
            if (links.Count > 0)
            {
                string linksText = "Interesting Links:";
                m_linksLabel = new System.Windows.Forms.Label();
                m_linksLabel.Text = linksText;
                m_linksLabel.AutoSize = true;
                m_linksLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                m_linksLabel.Font = new System.Drawing.Font("Arial", (float)9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                m_linksPanel.Controls.Add(m_linksLabel);
                int top = m_linksLabel.Height;
                System.Collections.IEnumerator enumerator = links.GetEnumerator();
                if (enumerator.MoveNext() == true)
                {
                    do
                    {
                        DRARATEC.Presentation.Services.MVCFramework.LinkData linkData = (DRARATEC.Presentation.Services.MVCFramework.LinkData)enumerator.Current;
                        string description = linkData.GetDescription();
                        string url = linkData.GetUrl();

                        // Entries missing a description or a URL are skipped and take no vertical
                        // space.
                        if ((description.Length > 0) && (url.Length > 0))
                        {
                            System.Windows.Forms.LinkLabel linkLabel = new System.Windows.Forms.LinkLabel();
                            linkLabel.Text = description;
                            linkLabel.AutoSize = true;

                            System.Drawing.Point point = new System.Drawing.Point();
                            point = new System.Drawing.Point(0, top);
                            linkLabel.Location = point;

                            linkLabel.Font = new System.Drawing.Font("Arial", (float)9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                            linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
                            // Both the label's first link and the added one spanning the whole
                            // description carry the URL, so whichever link the click reports,
                            // linkLabel_LinkClicked finds the URL in its LinkData.
                            linkLabel.Links[0].LinkData = url;
                            linkLabel.Links.Add(0, description.Length, url);

                            m_linksPanel.Controls.Add(linkLabel);
                            // The next label goes 5 pixels below the bottom of this one.
                            top = linkLabel.Height + top + 5;
                        }
                    } while (enumerator.MoveNext() == true);
                }
            }
        }

        private void RemoveLinks()
        {
            // The controls are copied into an ArrayList first because disposing a control removes
            // it from its parent's Controls collection, which would change the collection during
            // enumeration.
            System.Collections.IEnumerator enumerator = new System.Collections.ArrayList(m_linksPanel.Controls).GetEnumerator();
            if (enumerator.MoveNext() == true)
            {
                do
                {
                    ((System.Windows.Forms.Control)(enumerator.Current)).Dispose();
                } while (enumerator.MoveNext() == true);
            }
            m_linksPanel.Controls.Clear();
        }

        private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Reads the URL stored in the clicked link; a null target starts the browser with no
            // arguments.
            string target = e.Link.LinkData as string;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            string browserpath = GetDefaultBrowser();

            process.StartInfo.FileName = browserpath;
            // The URL is wrapped in quotes, with embedded quotes replaced by %22, so it reaches
            // the browser as one argument: a"b becomes "a%22b".
            process.StartInfo.Arguments = (target == null) ? null : "\"" + target.Replace("\"", "%22") + "\"";
            process.Start();
            // Dispose frees only this Process object's handle; the started browser keeps running.
            process.Dispose();
        }
    }
}
