/*
 * Parses an RSS feed from a URL or file path into plain field-only classes. RSSRead loads the
 * whole document and finds the last rss element at the root and the last channel element under it.
 * It copies the channel's named child elements, then walks the channel's children once to build
 * textInput, image and the item list in document order. The reader and node fields are reused
 * across calls as working state. Any exception while loading or parsing makes the method return
 * null instead of a partial channel.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MILATIA.Net.RSS
{
    public class RSS
    {
        /// <summary>
        /// These nodes are instance fields, so one RSS instance keeps the nodes of its last read
        /// until the next read begins. Use a separate instance for each concurrent read.
        /// </summary>
        private XmlTextReader rssReader;
        private XmlDocument rssDoc;
        private XmlNode nodeRss;
        private XmlNode nodeChannel;
        private XmlNode nodeItem;
        private XmlNode nodeImage;
        private XmlNode nodeTextInput;

        /// <summary>
        /// Reads the specified URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public RSSChannel RSSRead(string url)
        {
            RSSChannel Channel = null;
            RSSItem Item = null;

            try
            {
                // XmlTextReader accepts a URL or a local path; the content is fetched when Load
                // reads it.
                rssReader = new XmlTextReader(url);
                // A null resolver stops the reader from fetching external DTDs or entities
                // referenced by the feed.
                rssReader.XmlResolver = null;
                rssDoc = new XmlDocument();
                rssDoc.Load(rssReader);
                nodeRss = null;
                nodeChannel = null;

                // Get RSS node
                for (int i = 0; i < rssDoc.ChildNodes.Count; i++)
                {
                    // Only the root's direct children are checked, by exact case-sensitive name
                    // and without namespaces. If several match, the last one wins.
                    if (rssDoc.ChildNodes[i].Name == "rss")
                    {
                        nodeRss = rssDoc.ChildNodes[i];
                    }
                }
                // Returning here still runs the finally block, which closes the reader.
                if (nodeRss == null)
                    return null;

                // Get channel node
                for (int i = 0; i < nodeRss.ChildNodes.Count; i++)
                {
                    if (nodeRss.ChildNodes[i].Name == "channel")
                    {
                        nodeChannel = nodeRss.ChildNodes[i];
                    }
                }
                if (nodeChannel == null)
                    return null;

                Channel = new RSSChannel();
                // title, link and description are required. The indexer returns null for a missing
                // element, the InnerText access then throws, and the catch turns the whole result
                // into null.
                Channel.Title = nodeChannel["title"].InnerText;
                Channel.Link = nodeChannel["link"].InnerText;

                Channel.Description = nodeChannel["description"].InnerText;
                // Optional elements take the first child with that exact name and become null when
                // absent. Dates such as pubDate stay as unparsed strings.
                Channel.Language = nodeChannel["language"] != null ? nodeChannel["language"].InnerText : null;
                Channel.Category = nodeChannel["category"] != null ? nodeChannel["category"].InnerText : null;
                Channel.Copyright = nodeChannel["copyright"] != null ? nodeChannel["copyright"].InnerText : null;
                Channel.Docs = nodeChannel["docs"] != null ? nodeChannel["docs"].InnerText : null;
                Channel.Generator = nodeChannel["generator"] != null ? nodeChannel["generator"].InnerText : null;
                Channel.LastBuildDate = nodeChannel["lastBuildDate"] != null ? nodeChannel["lastBuildDate"].InnerText : null;
                Channel.ManagingEditor = nodeChannel["managingEditor"] != null ? nodeChannel["managingEditor"].InnerText : null;
                Channel.PubDate = nodeChannel["pubDate"] != null ? nodeChannel["pubDate"].InnerText : null;
                Channel.Rating = nodeChannel["rating"] != null ? nodeChannel["rating"].InnerText : null;
                Channel.SkipDays = nodeChannel["skipDays"] != null ? nodeChannel["skipDays"].InnerText : null;
                Channel.SkipHours = nodeChannel["skipHours"] != null ? nodeChannel["skipHours"].InnerText : null;
                // ttl must parse as an int: "60" gives 60, but "sixty" throws FormatException, and
                // the method returns null.
                Channel.TTL = nodeChannel["ttl"] != null ? Convert.ToInt32(nodeChannel["ttl"].InnerText) : (int?)null;
                Channel.WebMaster = nodeChannel["webMaster"] != null ? nodeChannel["webMaster"].InnerText : null;
                Channel.TextInput = null;

                for (int i = 0; i < nodeChannel.ChildNodes.Count; i++)
                {
                    // A repeated textInput or image element replaces the earlier one, while item
                    // elements accumulate.
                    if (nodeChannel.ChildNodes[i].Name == "textInput")
                    {
                        Channel.TextInput = new RSSTextInput();
                        nodeTextInput = nodeChannel.ChildNodes[i];
                        Channel.TextInput.Title = nodeTextInput["title"] != null ? nodeTextInput["title"].InnerText : null;
                        Channel.TextInput.Description = nodeTextInput["description"] != null ? nodeTextInput["description"].InnerText : null;
                        Channel.TextInput.Link = nodeTextInput["link"] != null ? nodeTextInput["link"].InnerText : null;
                        Channel.TextInput.Name = nodeTextInput["name"] != null ? nodeTextInput["name"].InnerText : null;
                    }
                    if (nodeChannel.ChildNodes[i].Name == "image")
                    {
                        // Image is not reset before the loop, so it stays null when the channel
                        // has no image element.
                        Channel.Image = new RSSImage();
                        nodeImage = nodeChannel.ChildNodes[i];
                        Channel.Image.Url = nodeImage["url"] != null ? nodeImage["url"].InnerText : null;
                        Channel.Image.Title = nodeImage["title"] != null ? nodeImage["title"].InnerText : null;
                        Channel.Image.Link = nodeImage["link"] != null ? nodeImage["link"].InnerText : null;
                        Channel.Image.Description = nodeImage["description"] != null ? nodeImage["description"].InnerText : null;
                        // Width and height must be integers when present, or the whole read
                        // returns null. The height lands in the field spelled Hight.
                        Channel.Image.Hight = nodeImage["height"] != null ? Convert.ToInt32(nodeImage["height"].InnerText) : (int?)null;
                        Channel.Image.Width = nodeImage["width"] != null ? Convert.ToInt32(nodeImage["width"].InnerText) : (int?)null;
                    }
                    if (nodeChannel.ChildNodes[i].Name == "item")
                    {
                        // The list is created only on the first item, so a channel with no items
                        // leaves Item null rather than empty.
                        if (Channel.Item == null)
                        {
                            Channel.Item = new List<RSSItem>();
                        }
                        nodeItem = nodeChannel.ChildNodes[i];
                        Item = new RSSItem();
                        Item.Title = nodeItem["title"] != null ? nodeItem["title"].InnerText : null;
                        Item.Link = nodeItem["link"] != null ? nodeItem["link"].InnerText : null;
                        Item.Author = nodeItem["author"] != null ? nodeItem["author"].InnerText : null;
                        Item.Comments = nodeItem["comments"] != null ? nodeItem["comments"].InnerText : null;
                        Item.Description = nodeItem["description"] != null ? nodeItem["description"].InnerText : null;
                        Item.PubDate = nodeItem["pubDate"] != null ? nodeItem["pubDate"].InnerText : null;

                        if (nodeItem["source"] != null)
                        {
                            Item.Source = new RSSSource();
                            Item.Source.Source = nodeItem["source"].InnerText;
                            if (nodeItem["source"].HasAttributes)
                            {
                                // Only the first attribute is read, and it is stored as URL
                                // whatever its name.
                                Item.Source.URL = nodeItem["source"].Attributes[0].Value;
                            }
                        }
                        if (nodeItem["guid"] != null)
                        {
                            Item.Guid = new RSSGuid();
                            Item.Guid.Guid = nodeItem["guid"].InnerText;

                            if (nodeItem["guid"].HasAttributes)
                            {
                                // Only the exact string "true" sets true; any other value,
                                // including "True", gives false. Without attributes, IsPermaLink
                                // stays null.
                                Item.Guid.IsPermaLink = nodeItem["guid"].Attributes[0].Value == "true" ? true : false;
                            }
                        }
                        if (nodeItem["enclosure"] != null && nodeItem["enclosure"].HasAttributes)
                        {
                            Item.Enclosure = new RSSEnclosure();
                            // Attributes are matched by name, so their order does not matter. A
                            // missing length leaves 0, and a non-numeric one makes the method
                            // return null.
                            for (int j = 0; j < nodeItem["enclosure"].Attributes.Count; j++)
                            {
                                switch (nodeItem["enclosure"].Attributes[j].Name)
                                {
                                    case "url":
                                        Item.Enclosure.Url = nodeItem["enclosure"].Attributes[j].Value;
                                        break;
                                    case "length":
                                        Item.Enclosure.Length = Convert.ToInt32(nodeItem["enclosure"].Attributes[j].Value);
                                        break;
                                    case "type":
                                        Item.Enclosure.Type = nodeItem["enclosure"].Attributes[j].Value;
                                        break;
                                }

                            }
                        }
                        // Only the first category element of an item is read, and Domain comes
                        // from its first attribute.
                        if (nodeItem["category"] != null)
                        {
                            Item.Category = new RSSCategory();
                            Item.Category.Category = nodeItem["category"].InnerText;

                            if (nodeItem["category"].HasAttributes)
                            {
                                Item.Category.Domain = nodeItem["category"].Attributes[0].Value;
                            }
                        }
                        Channel.Item.Add(Item);
                    }
                }
            }
            catch (Exception)
            {
                // Discards any partly built channel; the exception is neither rethrown nor logged.
                Channel = null;
            }
            finally
            {
                // Closes the reader and its underlying stream even when Load or parsing threw.
                rssReader.Close();
            }
            // If parsing fails after the channel has been created, the catch sets Channel back to
            // null, so the caller gets null.
            return Channel;
        }
    }
    /// <summary>
    /// Field-only container filled by RSSRead. Each string field is null when its element is
    /// missing. Item holds the items in document order, or is null when there are none.
    /// </summary>
    public class RSSChannel
    {
        public string Title;
        public string Link;
        public string Description;
        public string Language;
        public string Copyright;
        public string ManagingEditor;
        public string WebMaster;
        public string PubDate;
        public string LastBuildDate;
        public string Category;
        public string Generator;
        public string Docs;
        public int? TTL;
        public RSSImage Image;
        public string Rating;
        public RSSTextInput TextInput;
        public string SkipHours;
        public string SkipDays;
        public List<RSSItem> Item;
    }
    /// <summary>
    /// Width and Hight stay null when the image element lacks them.
    /// </summary>
    public class RSSImage
    {
        public string Url;
        public string Title;
        public string Link;
        public int? Width;
        public int? Hight;
        public string Description;
    }
    public class RSSTextInput
    {
        public string Title;
        public string Description;
        public string Name;
        public string Link;
    }
    /// <summary>
    /// Category, Enclosure, Guid and Source stay null unless the item has that element. PubDate
    /// holds the raw text.
    /// </summary>
    public class RSSItem
    {
        public string Title;
        public string Link;
        public string Description;
        public string Author;
        public RSSCategory Category;
        public string Comments;
        public RSSEnclosure Enclosure;
        public RSSGuid Guid;
        public string PubDate;
        public RSSSource Source;
    }
    public class RSSSource
    {
        public string URL;
        public string Source;
    }
    /// <summary>
    /// Length is 0 when the enclosure element has no length attribute.
    /// </summary>
    public class RSSEnclosure
    {
        public string Url;
        public int Length;
        public string Type;
    }
    public class RSSCategory
    {
        public string Domain;
        public string Category;
    }
    /// <summary>
    /// IsPermaLink is null when the guid element has no attributes.
    /// </summary>
    public class RSSGuid
    {
        public bool? IsPermaLink;
        public string Guid;
    }
}
