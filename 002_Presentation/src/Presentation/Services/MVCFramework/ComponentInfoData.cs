/*
 * Two read-only payload holders. ComponentInfoData bundles a title, body text, an image path and
 * an ArrayList of links. LinkData pairs a link's description with its URL.
 */
using System.Collections;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    class ComponentInfoData
    {
        private string m_info;
        private string m_ImagePath;
        private string m_infoTitle;
        /// <summary>
        /// The caller's list is kept by reference, so later changes to it show through GetLinks.
        /// ArrayList does not enforce that its items are LinkData.
        /// </summary>
        private ArrayList m_links;

        public ComponentInfoData(string infoTitle, string info, string imagePath, ArrayList links)
        {
            m_infoTitle = infoTitle;
            m_info = info;
            m_ImagePath = imagePath;
            m_links = links;
        }

        public string GetInfo()
        {
            return m_info;
        }

        public string GetInfoTitle()
        {
            return m_infoTitle;
        }

        /// <summary>
        /// Returns the value passed as imagePath.
        /// </summary>
        public string GetBitmapPath()
        {
            return m_ImagePath;
        }

        public ArrayList GetLinks()
        {
            return m_links;
        }
    }

    public class LinkData
    {
        string m_description;
        string m_url;

        public LinkData(string description, string url)
        {
            m_description = description;
            m_url = url;
        }

        public string GetDescription()
        {
            return m_description;
        }

        public string GetUrl()
        {
            return m_url;
        }
    }
}
