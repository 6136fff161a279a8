/*
 * Turns XML style files into property values set on objects through reflection. LoadDirectory only
 * registers each file under the Name attribute of its single Style element. Setting ActiveStyle,
 * or calling Reload, re-reads one file and parses it into trees of StyleNode held in three
 * dictionaries: variables, class-based entries and name-based entries. ApplyStyle picks a tree by
 * type name or by an explicit name, and EditObject walks that tree to set matching public
 * properties. Until a style has been activated, ApplyStyle does nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Drawing;
using System.IO;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

namespace MILATIA.Design
{
    /// <summary>
    /// Keeps the registry of loaded style files and the parsed trees of the style that is currently
    /// active.
    /// </summary>
    [Serializable()]
    public class StyleManager
    {
        /// <summary>
        /// Maps a style name to its file and version. Only Load fills it, and when two files share
        /// a name the first one registered stays.
        /// </summary>
        private Dictionary<String, StyleInfo> _xDocs = new Dictionary<String, StyleInfo>();
        /// <summary>
        /// Stays false until ActiveStyle or Reload parses a file. While it is false, both
        /// ApplyStyle overloads return without doing anything.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Trees built from the children of the NameBased element, keyed by element name. Only
        /// ApplyStyle(string, object) reads them.
        /// </summary>
        private Dictionary<string, StyleNode> _nameBasedStyleNodes = new Dictionary<string, StyleNode>();
        /// <summary>
        /// Trees built from the children of the ClassBased element. Lookups use Type.Name, the
        /// short name without a namespace, so types with the same name in different namespaces
        /// share one entry.
        /// </summary>
        private Dictionary<string, StyleNode> _classBasedStyleNodes = new Dictionary<string, StyleNode>();
        /// <summary>
        /// Trees built from the Variables element, which only version "2.0" parses. Any node with a
        /// matching UseVar attribute copies from them.
        /// </summary>
        private Dictionary<string, StyleNode> _variableBasedStyleNodes = new Dictionary<string, StyleNode>();

        /// <summary>
        /// Nothing is registered here; LoadDirectory and then ActiveStyle must run before any style
        /// can take effect.
        /// </summary>
        public StyleManager()
        {
            
        }

        /// <summary>
        /// Laden des Styles anhand des Dateipfads
        /// </summary>
        /// <param name="FileName">Der volle Pfad zum Style</param>
        [VersionControlAttribute("2007-04-26", EDeveloper.René_Rheaume, EChanges.angepasst, "Angepasst wegen des ladens von Verzeichnissen")]
        private void Load(string FileName)
        {
            MILATIA.Base.Helper.LogHelper.Add("Load - Start");
            // A path that does not exist is skipped without an error.
            if (File.Exists(FileName))
            {
                try
                {
                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, external resources referenced by the file are not fetched
                    // while it loads.
                    xDoc.XmlResolver = null;
                    xDoc.Load(FileName);
                    // The search covers the whole document at any depth. A file is registered only
                    // when it has exactly one Style element, so a file with none or with several
                    // is ignored.
                    XmlNodeList nodeList = xDoc.GetElementsByTagName("Style");
                    // A name that is already registered leaves the new file unregistered, and a
                    // missing Version attribute is stored as "1.0". A missing Name attribute
                    // throws, and the catch below wraps that error.
                    if (nodeList.Count == 1)
                        if (!_xDocs.ContainsKey(nodeList[0].Attributes["Name"].Value))
                            if (nodeList[0].Attributes["Version"] == null)
                                _xDocs.Add(nodeList[0].Attributes["Name"].Value, new StyleInfo(FileName, nodeList[0].Attributes["Name"].Value, "1.0"));
                            else
                                _xDocs.Add(nodeList[0].Attributes["Name"].Value,
                                    new StyleInfo(FileName, nodeList[0].Attributes["Name"].Value, nodeList[0].Attributes["Version"].Value));
                }
                catch(Exception ex)
                {
                    // The wrapped exception leaves LoadDirectory as well, so the files after the
                    // failing one in that loop are not registered.
                    throw new ApplicationException("Fehler beim laden einer Style Datei", ex);
                }
            }
        }

        /// <summary>
        /// Laden aller Styles aus dem angebenen Verzeichnis
        /// </summary>
        /// <param name="Path">Der Verzeichnispfad zu den Styles</param>
        [VersionControlAttribute("2007-04-26", EDeveloper.René_Rheaume, EChanges.geändert, "Laden eines ganzen Verzeichnesses")]
        [VersionControlAttribute("2007-04-26", EDeveloper.René_Rheaume, "ändern der Dateiendung auf STY")]
        public void LoadDirectory(string Path)
        {
            // Only registers files. No style is parsed or activated until ActiveStyle is set.
            MILATIA.Base.Helper.LogHelper.Add(Path);
            // GetFiles throws when the directory does not exist.
            DirectoryInfo dir = new DirectoryInfo(Path);
            // Each file matching *.sty goes through Load. Which of two files with the same style
            // name wins depends on the order GetFiles returns them in.
            foreach (FileInfo f in dir.GetFiles("*.sty"))
            {
                MILATIA.Base.Helper.LogHelper.Add(f.FullName);
                this.Load(f.FullName);
            }
        }

        /// <summary>
        /// Der angegebene Style wird auf den Typ des Objektes angewandt
        /// </summary>
        /// <param name="mObject">Das zu stylende Objekt</param>
        [VersionControlAttribute("2007-03-21", EDeveloper.René_Rhéaume, EChanges.hinzugefügt, "Ruft die Überladung mit dem Typen auf, um SourceCode zu sparen")]
        public void ApplyStyle(object mObject)
        {
            // The runtime type of the object picks the class-based entry, so the object must not
            // be null.
            this.ApplyStyle(mObject, mObject.GetType());
        }

        /// <summary>
        /// Applies a NameBased entry chosen by name, not by type. Properties are still looked up on
        /// the object's runtime type, and an unknown name is ignored.
        /// </summary>
        public void ApplyStyle(string Name, object mObject)
        {
            if (this._loaded)
            {
                Type mType = mObject.GetType();
                if (_nameBasedStyleNodes.ContainsKey(Name))
                    EditObject(mType, mObject, _nameBasedStyleNodes[Name]);
            }
        }

        /// <summary>
        /// Das angegebene Objekt nimmt den Style des angegebenen Typen an und wendet ihn auch an.
        /// </summary>
        /// <param name="mObject">Das Zu stylende Objekt</param>
        /// <param name="mType">Der Typ des Styles</param>
        [VersionControlAttribute("2007-03-21", EDeveloper.René_Rhéaume, EChanges.neu, "Das Objekt nimmt den Style des angegebenen Typen an")]
        public void ApplyStyle(object mObject, Type mType)
        {
            if (this._loaded)
            {
                if (_classBasedStyleNodes.ContainsKey(mType.Name))
                {
                    EditObject(mType, mObject, _classBasedStyleNodes[mType.Name]);
                }
            }
        }

        /// <summary>
        /// Walks one level of the node tree. Each child names a public property of mType, and
        /// children whose name matches no property are skipped. A child with attributes is
        /// converted and assigned as a value. A child without attributes recurses into the object
        /// that the property currently holds.
        /// </summary>
        public void EditObject(Type mType, object mObject, StyleNode sNode)
        {
            if (sNode != null)
            {
                foreach (StyleNode cNode in sNode.ChildNotes.Values)
                {
                    PropertyInfo pInfo = mType.GetProperty(cNode.Name);
                    if (pInfo != null)
                    {
                        #region Setzen der Property
                        // Any attribute at all marks the node as a value, and then its own child
                        // nodes are ignored.
                        if (cNode.Attributes.Count > 0)
                        {
                            // If no branch below matches the property type, or the conversion
                            // throws, this stays null and is still passed to SetValue.
                            object pObject = null;
                            #region Parsen des Style Wertes
                            // Errors from missing attributes or bad text are swallowed by the
                            // empty catch, so a bad entry never stops the sibling entries.
                            try
                            {
                                #region String Property
                                // The branches compare exact property types. String, integer,
                                // Single, Boolean and every enum type read the Value attribute.
                                // Enums expect their underlying integer, and the cast does not
                                // check that the number is a defined member. Convert.ToBoolean
                                // accepts only "True" or "False", ignoring case. Single uses the
                                // current culture, unlike the font size below.
                                if (pInfo.PropertyType == typeof(System.String))
                                    pObject = cNode.Attributes["Value"];
                                #endregion String Property
                                #region Integer Property
                                else if (pInfo.PropertyType == typeof(System.Int32))
                                    pObject = Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion Integer Property
                                #region Single Property
                                else if (pInfo.PropertyType == typeof(System.Single))
                                    pObject = Convert.ToSingle(cNode.Attributes["Value"]);
                                #endregion Single Property
                                #region Boolean Property
                                else if (pInfo.PropertyType == typeof(System.Boolean))
                                    pObject = Convert.ToBoolean(cNode.Attributes["Value"]);
                                #endregion Boolean Property
                                #region DefaultableBoolean Property
                                else if (pInfo.PropertyType == typeof(DefaultableBoolean))
                                    pObject = (DefaultableBoolean)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion DefaultableBoolean Property
                                #region Color Property
                                else if (pInfo.PropertyType == typeof(System.Drawing.Color))
                                {
                                    // Colors are tried in this order: Name, then a single signed
                                    // ARGB integer, then Red/Green/Blue with full opacity, then
                                    // all four components. For example, ARGB -65536 gives A=255,
                                    // R=255, G=0, B=0. A component above 255 throws, and the catch
                                    // swallows it.
                                    if (cNode.Attributes.ContainsKey("Name"))
                                        pObject = System.Drawing.Color.FromName(cNode.Attributes["Name"]);
                                    else if (cNode.Attributes.ContainsKey("ARGB"))
                                        pObject = System.Drawing.Color.FromArgb(Convert.ToInt32(cNode.Attributes["ARGB"]));
                                    else if (cNode.Attributes.ContainsKey("Red") &&
                                        cNode.Attributes.ContainsKey("Green") &&
                                        cNode.Attributes.ContainsKey("Blue") &&
                                        !cNode.Attributes.ContainsKey("Alpha"))
                                        pObject = System.Drawing.Color.FromArgb(Convert.ToInt32(cNode.Attributes["Red"]),
                                            Convert.ToInt32(cNode.Attributes["Green"]),
                                            Convert.ToInt32(cNode.Attributes["Blue"]));
                                    else if (cNode.Attributes.ContainsKey("Alpha") &&
                                        cNode.Attributes.ContainsKey("Red") &&
                                        cNode.Attributes.ContainsKey("Green") &&
                                        cNode.Attributes.ContainsKey("Blue"))
                                        pObject = System.Drawing.Color.FromArgb(Convert.ToInt32(cNode.Attributes["Alpha"]),
                                            Convert.ToInt32(cNode.Attributes["Red"]),
                                            Convert.ToInt32(cNode.Attributes["Green"]),
                                            Convert.ToInt32(cNode.Attributes["Blue"]));
                                }
                                #endregion Color Property
                                #region Font Property
                                else if (pInfo.PropertyType == typeof(System.Drawing.Font))
                                {
                                    // Family and Size are required, while Style and Unit are
                                    // optional. Unit without Style matches no branch. Size swaps a
                                    // comma for a dot and parses with the invariant culture, so
                                    // "8,25" and "8.25" both give 8.25. Style holds FontStyle
                                    // flags, for example 3 for Bold|Italic.
                                    if (cNode.Attributes.ContainsKey("Family") && 
                                        cNode.Attributes.ContainsKey("Size") && 
                                        cNode.Attributes.ContainsKey("Style") &&
                                        cNode.Attributes.ContainsKey("Unit"))
                                        pObject = new Font(cNode.Attributes["Family"],
                                            Convert.ToSingle(cNode.Attributes["Size"].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture),
                                            (FontStyle)Convert.ToInt32(cNode.Attributes["Style"]),
                                            (System.Drawing.GraphicsUnit)Convert.ToInt32(cNode.Attributes["Unit"]));
                                    else if (cNode.Attributes.ContainsKey("Family") &&
                                        cNode.Attributes.ContainsKey("Size") &&
                                        cNode.Attributes.ContainsKey("Style") &&
                                        !cNode.Attributes.ContainsKey("Unit"))
                                        pObject = new Font(cNode.Attributes["Family"],
                                            Convert.ToSingle(cNode.Attributes["Size"].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture),
                                            (FontStyle)Convert.ToInt32(cNode.Attributes["Style"]));
                                    else if (cNode.Attributes.ContainsKey("Family") &&
                                        cNode.Attributes.ContainsKey("Size") &&
                                        !cNode.Attributes.ContainsKey("Style") &&
                                        !cNode.Attributes.ContainsKey("Unit"))
                                        pObject = new Font(cNode.Attributes["Family"],
                                            Convert.ToSingle(cNode.Attributes["Size"].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
                                }
                                #endregion Font Property
                                #region GradientStyle Property
                                else if (pInfo.PropertyType == typeof(GradientStyle))
                                    pObject = (GradientStyle)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion GradientStyle Property
                                #region GradientAlignment Property
                                else if (pInfo.PropertyType == typeof(GradientAlignment))
                                    pObject = (GradientAlignment)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion GradientAlignment Property
                                #region HAlign Property
                                else if (pInfo.PropertyType == typeof(HAlign))
                                    pObject = (HAlign)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion HAlign Property
                                #region VAlign Property
                                else if (pInfo.PropertyType == typeof(VAlign))
                                    pObject = (VAlign)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion VAlign Property
                                #region Alpha Property
                                else if (pInfo.PropertyType == typeof(Alpha))
                                    pObject = (Alpha)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion Alpha Property
                                #region UIElementBorderStyle Property
                                else if (pInfo.PropertyType == typeof(UIElementBorderStyle))
                                    pObject = (UIElementBorderStyle)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion UIElementBorderStyle Property
                                #region UIElementButtonStyle Property
                                else if (pInfo.PropertyType == typeof(UIElementButtonStyle))
                                    pObject = (UIElementButtonStyle)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion UIElementButtonStyle Property
                                #region GroupBoxBorderStyle Property
                                else if (pInfo.PropertyType == typeof(Infragistics.Win.Misc.GroupBoxBorderStyle))
                                    pObject = (Infragistics.Win.Misc.GroupBoxBorderStyle)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion GroupBoxBorderStyle Property
                                #region ItemDragStyle Property
                                else if (pInfo.PropertyType == typeof(Infragistics.Win.UltraWinExplorerBar.ItemDragStyle))
                                    pObject = (Infragistics.Win.UltraWinExplorerBar.ItemDragStyle)Convert.ToInt32(cNode.Attributes["Value"]);
                                #endregion ItemDragStyle Property
                            }
                            catch { }
                            #endregion Parsen des Style Wertes
                            // A read-only property, a type mismatch or a throwing setter is
                            // ignored, so the rest of the entries are still applied.
                            try
                            {
                                // The third argument is the index, and null means a property
                                // without an index.
                                pInfo.SetValue(mObject, pObject, null);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        #endregion Setzen der Property
                        else //Besitzt nötige Attribute nicht, suche weiter nach ChildNodes und Behandele diese
                        {
                            // The object already in the property is changed in place, using its
                            // runtime type. For example, an Appearance element holding a BackColor
                            // element styles the existing Appearance object. A null value is
                            // skipped.
                            object pObject = pInfo.GetValue(mObject, null);
                            if (pObject != null)
                                EditObject(pObject.GetType(), pObject, cNode);
                        }
                    }
                }
            }
        }

        #region Parser für Version 1.0

        /// <summary>
        /// Fills sNode from xNode, merging into whatever the node already holds. Attributes
        /// overwrite earlier ones, and children with the same element name share one StyleNode.
        /// </summary>
        private void ParseXDocNodes(StyleNode sNode, XmlNode xNode)
        {
            // This name is later used as the property name in EditObject.
            sNode.Name = xNode.Name;
            if (xNode.Attributes != null)
            {
                // The variable is copied before the node's own attributes are read, so its own
                // values win. For example, a variable with Value=5 and Extra=1, used by a node
                // with Value="7", leaves Value=7 and Extra=1. In version "1.0" the variable
                // dictionary is empty, so UseVar has no effect.
                if (_variableBasedStyleNodes.Count > 0)
                    if (xNode.Attributes.GetNamedItem("UseVar") != null)
                        if (_variableBasedStyleNodes.ContainsKey(xNode.Attributes.GetNamedItem("UseVar").Value))
                            CopyXDocNodes(_variableBasedStyleNodes[xNode.Attributes.GetNamedItem("UseVar").Value], sNode);
                // UseVar itself is not stored. A node whose only attribute is UseVar, and whose
                // variable is not found, therefore has no attributes and is treated as nested by
                // EditObject.
                foreach(XmlNode attribNode in xNode.Attributes)
                    if (attribNode.Name != "UseVar")
                        if (!sNode.Attributes.ContainsKey(attribNode.Name))
                            sNode.Attributes.Add(attribNode.Name, attribNode.Value);
                        else
                            sNode.Attributes[attribNode.Name] = attribNode.Value;
            }

            // Comment and text nodes become children named "#comment" or "#text". EditObject skips
            // them because no property has those names.
            if (xNode.ChildNodes != null)
            {
                foreach (XmlNode childNode in xNode.ChildNodes)
                {
                    // Repeated sibling names merge into one node. For example, two Font elements
                    // with Size 8 and then Size 9 end up as a single Font with Size 9.
                    if (!sNode.ChildNotes.ContainsKey(childNode.Name))
                    {
                        StyleNode subSNode = new StyleNode();
                        subSNode.Name = childNode.Name;
                        sNode.ChildNotes.Add(childNode.Name, subSNode);
                        ParseXDocNodes(subSNode, childNode);
                    }
                    else
                        ParseXDocNodes(sNode.ChildNotes[childNode.Name], childNode);
                }
            }
        }

        /// <summary>
        /// Reloads the file from disk, so edits made after LoadDirectory show up on Reload.
        /// </summary>
        private void ParseXDoc(StyleInfo sInfo)
        {
            // The file is loaded before the three dictionaries are cleared. A file that fails to
            // load throws and leaves the previous trees in place.
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(sInfo.File);
            // All three dictionaries are emptied, so nothing from the previously active style
            // remains.
            _classBasedStyleNodes.Clear();
            _nameBasedStyleNodes.Clear();
            _variableBasedStyleNodes.Clear();

            if (xDoc != null)
            {
                // The version must match exactly. Any other version string leaves all three
                // dictionaries empty, yet the callers still set _loaded, so ApplyStyle then finds
                // no entries.
                switch (sInfo.Version)
                {
                    case "1.0":
                        #region Version 1.0 Parsing
                        // The section is searched at any depth and used only when exactly one such
                        // element exists.
                        XmlNodeList classNodesList = xDoc.GetElementsByTagName("ClassBased");
                        if (classNodesList.Count == 1)
                        {
                            if (classNodesList[0].HasChildNodes)
                            {
                                foreach (XmlNode classNode in classNodesList[0].ChildNodes)
                                {
                                    // At this top level, a repeated element name keeps the first
                                    // entry and ignores the later ones. Nested elements are merged
                                    // instead.
                                    if (!_classBasedStyleNodes.ContainsKey(classNode.Name))
                                    {
                                        StyleNode sNode = new StyleNode();
                                        sNode.Name = classNode.Name;
                                        _classBasedStyleNodes.Add(classNode.Name, sNode);
                                        this.ParseXDocNodes(sNode, classNode);
                                    }
                                }
                            }
                        }

                        // Same rules as the ClassBased section above, filling the name-based
                        // dictionary.
                        XmlNodeList nameNodesList = xDoc.GetElementsByTagName("NameBased");
                        if (nameNodesList.Count == 1)
                        {
                            if (nameNodesList[0].HasChildNodes)
                            {
                                foreach (XmlNode nameNode in nameNodesList[0].ChildNodes)
                                {
                                    if (!_nameBasedStyleNodes.ContainsKey(nameNode.Name))
                                    {
                                        StyleNode sNode = new StyleNode();
                                        sNode.Name = nameNode.Name;
                                        _nameBasedStyleNodes.Add(nameNode.Name, sNode);
                                        this.ParseXDocNodes(sNode, nameNode);
                                    }
                                }
                            }
                        }
                        #endregion
                        break;
                    // Variables are parsed first so that the ClassBased and NameBased sections can
                    // refer to them through UseVar.
                    case "2.0":
                        #region Version 2.0 Parsing
                        XmlNodeList variableNodesList = xDoc.GetElementsByTagName("Variables");
                        if (variableNodesList.Count == 1)
                        {
                            if (variableNodesList[0].HasChildNodes)
                            {
                                foreach (XmlNode variableNode in variableNodesList[0].ChildNodes)
                                {
                                    // Each variable is added before its contents are parsed. A
                                    // UseVar inside a variable therefore finds only variables that
                                    // appear earlier in the section.
                                    if (!_variableBasedStyleNodes.ContainsKey(variableNode.Name))
                                    {
                                        StyleNode sNode = new StyleNode();
                                        sNode.Name = variableNode.Name;
                                        _variableBasedStyleNodes.Add(variableNode.Name, sNode);
                                        this.ParseXDocNodes(sNode, variableNode);
                                    }
                                }
                            }
                        }

                        // Parsed the same way as the version "1.0" ClassBased section, but UseVar
                        // can now resolve.
                        XmlNodeList classNodesList2 = xDoc.GetElementsByTagName("ClassBased");
                        if (classNodesList2.Count == 1)
                        {
                            if (classNodesList2[0].HasChildNodes)
                            {
                                foreach (XmlNode classNode in classNodesList2[0].ChildNodes)
                                {
                                    if (!_classBasedStyleNodes.ContainsKey(classNode.Name))
                                    {
                                        StyleNode sNode = new StyleNode();
                                        sNode.Name = classNode.Name;
                                        _classBasedStyleNodes.Add(classNode.Name, sNode);
                                        this.ParseXDocNodes(sNode, classNode);
                                    }
                                }
                            }
                        }

                        // The NameBased section, parsed the same way as in version "1.0".
                        XmlNodeList nameNodesList2 = xDoc.GetElementsByTagName("NameBased");
                        if (nameNodesList2.Count == 1)
                        {
                            if (nameNodesList2[0].HasChildNodes)
                            {
                                foreach (XmlNode nameNode in nameNodesList2[0].ChildNodes)
                                {
                                    if (!_nameBasedStyleNodes.ContainsKey(nameNode.Name))
                                    {
                                        StyleNode sNode = new StyleNode();
                                        sNode.Name = nameNode.Name;
                                        _nameBasedStyleNodes.Add(nameNode.Name, sNode);
                                        this.ParseXDocNodes(sNode, nameNode);
                                    }
                                }
                            }
                        }
                        #endregion
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Raised with no arguments after every parse triggered by ActiveStyle or Reload.
        /// </summary>
        public event NormDelegate StyleChanged;
        
        /// <summary>
        /// A live view of the registered names, not a copy. It grows as more files are loaded.
        /// </summary>
        public Dictionary<String, StyleInfo>.KeyCollection AvailableStyles
        {
            get { return this._xDocs.Keys; }
        }
        /// <summary>
        /// Setzt oder liefert den aktiven Style
        /// </summary>
        [VersionControlAttribute("2007-04-26", EDeveloper.René_Rheaume, EChanges.geändert)]
        public string ActiveStyle
        {
            // Null until a value has been set while at least one style is registered.
            get { return this._activeStyle; }
            set {
                // A null, empty or unknown name activates whichever registered style the
                // dictionary lists first. For example, setting "Dark" when only "Blue" and "Green"
                // exist activates one of those two. With nothing registered, the call changes
                // nothing.
                if (string.IsNullOrEmpty(value) || !_xDocs.ContainsKey(value)) {
                    if (_xDocs.Count > 0 ) {
                        // The loop takes only the first key and then breaks.
                        foreach (string iJump in _xDocs.Keys) {
                            // If parsing throws, the active name, _loaded and the event all stay
                            // unchanged.
                            this.ParseXDoc(_xDocs[iJump]);
                            this._activeStyle = iJump;
                            this._loaded = true;
                            this.InvokeEventStyleChanged();
                            break;
                        }                        
                    }
                }
                else if (_xDocs.ContainsKey(value)) {
                    // Setting the same name again still re-reads the file and raises StyleChanged.
                    this.ParseXDoc(_xDocs[value]);
                    this._activeStyle = value;
                    this._loaded = true;
                    this.InvokeEventStyleChanged();
                }
            }
        }
        /// <summary>
        /// The name of the parsed style, used as the key by Reload.
        /// </summary>
        [VersionControlAttribute("2007-04-26", EDeveloper.René_Rheaume, EChanges.geändert)]
        private string _activeStyle;
        [VersionControlAttribute("2008-09-18", EDeveloper.René_Rheaume, EChanges.geändert)]
        public void Reload() {
            this.ParseXDoc(this._xDocs[this._activeStyle]);
            this._loaded = true;
            this.InvokeEventStyleChanged();
        }
        private void InvokeEventStyleChanged() {
            // With no subscribers the event is null, so the check prevents a
            // NullReferenceException.
            if (null != this.StyleChanged)
                this.StyleChanged();
        }
        /// <summary>
        /// Fills gaps only: an attribute or child that the slave already has is kept. The method
        /// recurses only into children it creates, so an existing child gets none of the master's
        /// deeper entries. It always builds new nodes, so the copy never shares nodes with the
        /// variable.
        /// </summary>
        private void CopyXDocNodes(StyleNode sNodeMaster, StyleNode sNodeSlave) {
            foreach (String iAttribute in sNodeMaster.Attributes.Keys) {
                if (!sNodeSlave.Attributes.ContainsKey(iAttribute))
                    sNodeSlave.Attributes.Add(iAttribute, sNodeMaster.Attributes[iAttribute]);
            }
            foreach (String iNode in sNodeMaster.ChildNotes.Keys) {
                if (!sNodeSlave.ChildNotes.ContainsKey(iNode)) {
                    StyleNode sSlave = new StyleNode();
                    sSlave.Name = iNode;
                    sNodeSlave.ChildNotes.Add(iNode, sSlave);
                    this.CopyXDocNodes(sNodeMaster.ChildNotes[iNode], sSlave);
                }
            }
        }
    }
    /// <summary>
    /// Represiert Informationen eines Styles. Der Name dient zur Identifizierung. 
    /// File enthält den Pfad zur Stylesdatei. Die Version muss ebenso im Style 
    /// definiert sein, da sie nur zur Ablaufsteuerung verwendet wird.
    /// </summary>
    public class StyleInfo
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// ParseXDoc compares this text exactly against "1.0" and "2.0".
        /// </summary>
        private string _version;
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// The full path that ParseXDoc re-reads on every activation.
        /// </summary>
        private string _file;
        public string File
        {
            get { return _file; }
            set { _file = value; }
        }

        public StyleInfo()
        {
        }
        /// <summary>
        /// Load passes "1.0" when the file has no Version attribute.
        /// </summary>
        public StyleInfo(string File, string Name, string Version)
        {
            _name = Name;
            _version = Version;
            _file = File;
        }
        /// <summary>
        /// Without a version, this falls back to "1.0".
        /// </summary>
        public StyleInfo(string File, string Name)
        {
            _name = Name;
            _version = "1.0";
            _file = File;
        }
    }
    /// <summary>
    /// Repräsentiert ein Style-Element.
    /// </summary>
    public class StyleNode
    {
        /// <summary>
        /// The element name, which EditObject uses as the property name to look up.
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The raw attribute strings, converted only in EditObject. Any entry at all makes
        /// EditObject treat the node as a value rather than a nested object.
        /// </summary>
        private Dictionary<String, String> _attributes = new Dictionary<String, String>();
        public Dictionary<String, String> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
        /// <summary>
        /// Keyed by element name, so each node holds at most one child of a given name.
        /// </summary>
        private Dictionary<String, StyleNode> _childNotes = new Dictionary<string, StyleNode>();
        public Dictionary<String, StyleNode> ChildNotes
        {
            get { return _childNotes; }
            set { _childNotes = value; }
        }
    }
}
