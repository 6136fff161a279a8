using MILATIA.User;
using System;
using System.Collections.Generic;

namespace MILATIA.User
{
    /// <summary>
    /// Daten eines verwatteten Benutzers
    /// </summary>
    [Serializable()]
    public class ManagedUser
    {

        #region "Properties"

        /// <summary>
        /// Gibt die TraderId des Benutzers an
        /// </summary>
        public int TraderId { get; set; }

        /// <summary>
        /// Gibt die verwatteten Module des Benutzers an
        /// </summary>
        public Dictionary<Int16, Module> Modules { get; set; }

        /// <summary>
        /// Gibt alle AddOns des Benutzers an
        /// </summary>
        public Dictionary<int, Dictionary<string, ModuleAddOn>> AddOns { get; set; }

        /// <summary>
        /// Interne ID des aktiven externen Systems des Benutzers
        /// </summary>
        public Nullable<int> IdActiveExternalSystem { get; set; }

        /// <summary>
        /// Gibt das aktive externe System aus
        /// </summary>
        public ExternSystem ActiveExternalSystem
        {
            // Returns null when no active system is set; otherwise the id must be a key of
            // ExternSystems, or the indexer throws.
            get
            {
                if (IdActiveExternalSystem.HasValue == false)
                    return null;
                return ExternSystems[IdActiveExternalSystem.Value];
            }
        }

        /// <summary>
        /// Gibt alle externen Systeme des Benutzers an
        /// </summary>
        public Dictionary<int, ExternSystem> ExternSystems { get; set; }

        /// <summary>
        /// Gibt die geerbten Parameter für den Benutzer aus
        /// </summary>
        public Dictionary<EParameter, KeyValue> Parameter { get; set; }

        /// <summary>
        /// Gibt die Parameter für die Adresse des Benutzers aus
        /// </summary>
        public Dictionary<int, KeyValue> Address { get; set; }

        /// <summary>
        /// Gibt die Kundennummer des Benutzers an
        /// </summary>
        public string KndNr { get; set; }

        /// <summary>
        /// Gibt die Datenbank des Benutzers an
        /// </summary>
        public Int16 Module { get; set; }

        /// <summary>
        /// Gibt die LfdNr des Benutzers an
        /// </summary>
        public Int16 LfdNr { get; set; }

        /// <summary>
        /// Gibt die interne Kundennummer des Benutzers an
        /// </summary>
        public int IKndNr { get; set; }

        #endregion

        /// <summary>
        /// Same as HasMod(module, false): 1 = the module is listed and owned, 0 = listed but not
        /// owned, -1 = not listed or Modules is null.
        /// </summary>
        public int HasMod(long module) { return HasMod(module, false); }
        /// <summary>
        /// useZero turns the "not listed" case into 0, so callers only see 1 or 0. The long is
        /// narrowed to Int16 unchecked, so only the low 16 bits count: 65537 looks up module 1.
        /// </summary>
        public int HasMod(long module, bool useZero)
        {
            if (Modules != null &&  Modules.ContainsKey((short)module))
            {
                if (Modules[(short)module].UserHasModule)
                    return 1;

                return 0;
            }
            else if (useZero)
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// Fills gaps in this user from User and never overwrites an existing value or entry. Where
        /// both users have the same key, this user's entry wins. Copied entries are new instances,
        /// so later changes on one user never reach the other. User must not be null.
        /// </summary>
        public void Merge(ManagedUser User)
        {
            // Zero or an empty string counts as "not set", so a real value of 0 is still replaced
            // by the other user's value.
            if (this.IKndNr == 0)
                this.IKndNr = User.IKndNr;
            if (string.IsNullOrEmpty(this.KndNr))
                this.KndNr = User.KndNr;
            if (this.LfdNr == 0)
                this.LfdNr = User.LfdNr;
            if (this.Module == 0)
                this.Module = User.Module;

            #region AddOns kopieren

            //Nur bei vom ZielUser != null
            if (User.AddOns != null)
            {
                //Falls noch nicht existiert -> erstellen (nie überschreiben)
                if (AddOns == null)
                    AddOns = new Dictionary<int, Dictionary<string, ModuleAddOn>>();

                // Add-ons are grouped by an int key and then by the add-on's own Key. Existing
                // groups keep their entries and only gain the keys they lack.
                foreach (int ism in User.AddOns.Keys)
                {
                    //Falls noch nicht existiert-> erstellen
                    if (AddOns.ContainsKey(ism) == false)
                        AddOns.Add(ism, new Dictionary<string, ModuleAddOn>());

                    // The target key is va.Key, not the source dictionary's key. A null Key throws
                    // on ContainsKey.
                    foreach (ModuleAddOn va in User.AddOns[ism].Values)
                    {
                        //Wenn noch nicht vorhanden -> einfach hinzufügen
                        if (AddOns[ism].ContainsKey(va.Key) == false)
                        {
                            //Wert erstellen, da man das gesamte Objekt klont -> Folgeinstanzierung
                            //durch andere Systeme
                            AddOns[ism].Add(va.Key, new ModuleAddOn()
                            {
                                AddOn = va.AddOn,
                                Bez = va.Bez,
                                Default = va.Default,
                                Key = va.Key
                            });
                        }
                    }
                }
            }

            #endregion

            #region Adressen kopieren

            // The target key is taken from each entry's own Key, not from the key User.Address
            // stores it under.
            if (User.Address != null)
            {
                if (Address == null)
                    Address = new Dictionary<int, KeyValue>();

                foreach (KeyValue kv in User.Address.Values)
                {
                    if (!Address.ContainsKey((int)kv.Key))
                    {
                        Address.Add((int)kv.Key,
                                                new KeyValue()
                                                {
                                                    Key = kv.Key,
                                                    Mode = kv.Mode,
                                                    Value = kv.Value
                                                });
                    }
                }
            }

            #endregion

            #region Externe Systeme kopieren

            // A system that already exists keeps its Description. Its parameters are still merged
            // below, so they fill in even when the system was not new.
            if (User.ExternSystems != null)
            {
                if (ExternSystems == null)
                    ExternSystems = new Dictionary<int, ExternSystem>();

                foreach (ExternSystem es in User.ExternSystems.Values)
                {
                    // The new system starts without a Parameter dictionary. The step below creates
                    // its own one, so the two users never share a dictionary.
                    if (ExternSystems.ContainsKey(es.ID) == false)
                        ExternSystems.Add(es.ID, new ExternSystem()
                        {
                            ID = es.ID,
                            Description = es.Description,
                        });

                    if (es.Parameter != null)
                    {
                        //Falls noch nicht existiert -> anlegen, nie überschreiben
                        if (ExternSystems[es.ID].Parameter == null)
                            ExternSystems[es.ID].Parameter = new Dictionary<EParameter, KeyValue>();


                        // The parameter key is the entry's Key cast through int to EParameter. The
                        // source dictionary's key is not used.
                        foreach (KeyValue kv in es.Parameter.Values)
                        {
                            //Falls der Parameter im Zielmodul noch nicht existiert -> einfach hinzufügen
                            if (!ExternSystems[es.ID].Parameter.ContainsKey((EParameter)(int)kv.Key))
                            {
                                ExternSystems[es.ID].Parameter.Add((EParameter)(int)kv.Key,
                                                            new KeyValue()
                                                            {
                                                                Key = kv.Key,
                                                                Mode = kv.Mode,
                                                                Value = kv.Value
                                                            });
                            }
                        }
                    }
                }
            }

            #endregion 

            #region Globale Parameter kopieren

            // Global parameters follow the same rule: existing keys stay, and missing keys get a
            // copy of Key, Mode and Value.
            if (User.Parameter != null)
            {
                if (Parameter == null)
                    Parameter = new Dictionary<EParameter, KeyValue>();

                foreach (KeyValue kv in User.Parameter.Values)
                {
                    if (!Parameter.ContainsKey((EParameter)(int)kv.Key))
                    {
                        Parameter.Add((EParameter)(int)kv.Key,
                                                                new KeyValue()
                                                                {
                                                                    Key = kv.Key,
                                                                    Mode = kv.Mode,
                                                                    Value = kv.Value
                                                                });
                    }
                }
            }

            #endregion            

            #region Module ermitteln und einfügen

            if (User.Modules != null)
            {
                //Falls noch nicht existiert -> erstellen (nie überschreiben)
                if (this.Modules == null)
                    this.Modules = new Dictionary<short, Module>();

                //Module kopieren, wenn noch nicht vorhanden
                foreach (Module m in User.Modules.Values)
                {
                    //Falls noch nicht existiert -> hinzufügen
                    if (this.Modules.ContainsKey(m.ModuleID) == false)
                    {
                        // The copy starts without AddOns and Parameter. The steps below build its
                        // own dictionaries, so the modules never share collections with User. A
                        // module that already exists keeps its UserHasModule flag.
                        this.Modules.Add(m.ModuleID, new Module()
                        {
                            Description = m.Description,
                            ModuleID = m.ModuleID,
                            UserHasModule = m.UserHasModule,
                        });
                    }

                    //AddOns kopieren
                    if (m.AddOns != null)
                    {
                        // Add-ons and parameters are merged into the module even when it already
                        // existed in this user.
                        if (this.Modules[m.ModuleID].AddOns == null)
                            this.Modules[m.ModuleID].AddOns = new Dictionary<int, Dictionary<string, ModuleAddOn>>();
                        foreach (int ism in m.AddOns.Keys)
                        {
                            //Falls noch nicht existiert-> erstellen
                            if (this.Modules[m.ModuleID].AddOns.ContainsKey(ism) == false)
                                this.Modules[m.ModuleID].AddOns[ism] = new Dictionary<string, ModuleAddOn>();

                            foreach (ModuleAddOn va in m.AddOns[ism].Values)
                            {
                                //Wenn noch nicht vorhanden -> einfach hinzufügen
                                if (this.Modules[m.ModuleID].AddOns[ism].ContainsKey(va.Key) == false)
                                {
                                    //Wert erstellen, da man das gesamte Objekt klont -> Folgeinstanzierung
                                    //durch andere Systeme
                                    this.Modules[m.ModuleID].AddOns[ism].Add(va.Key, new ModuleAddOn()
                                    {
                                        AddOn = va.AddOn,
                                        Bez = va.Bez,
                                        Default = va.Default,
                                        Key = va.Key
                                    });
                                }
                            }
                        }
                    }

                    //Param kopieren
                    if (m.Parameter != null)
                    {
                        //Falls noch nicht existiert -> anlegen, nie überschreiben
                        if (this.Modules[m.ModuleID].Parameter == null)
                            this.Modules[m.ModuleID].Parameter = new Dictionary<EParameter, KeyValue>();

                        //Parameter kopieren, wenn noch nicht vorhanden
                        foreach (KeyValue kv in m.Parameter.Values)
                        {
                            //Falls der Parameter im Zielmodul noch nicht existiert -> einfach hinzufügen
                            if (!this.Modules[m.ModuleID].Parameter.ContainsKey((EParameter)(int)kv.Key))
                            {
                                // Same cast as for the global parameters: the entry's own Key,
                                // through int, decides the slot.
                                this.Modules[m.ModuleID].Parameter.Add((EParameter)(int)kv.Key,
                                                            new KeyValue()
                                                            {
                                                                Key = kv.Key,
                                                                Mode = kv.Mode,
                                                                Value = kv.Value
                                                            });
                            }
                        }
                    }
                }
            }

            #endregion 
        }

        /// <summary>
        /// Gibt die Module an, die der Trader hat
        /// <para>Die tyMOD Parameter aufaddiert (Praktisch welches Trader die HP/Premium Ecke etc)</para>
        /// </summary>
        public Int64 TraderModules { get; set; }

        /// <summary>
        /// Gibt die Module an, die der Benutzer am System hat.
        /// </summary>
        public Int64 UserModules { get; set; }
    }

    /// <summary>
    /// Modul dass man vom DVSS bezieht
    /// </summary>
    [Serializable()]
    public class Module
    {
        /// <summary>
        /// Gibt die ID des Moduls an
        /// </summary>
        public Int16 ModuleID { get; set; }

        /// <summary>
        /// Gibt an, ob der Benutzer das Modul hat
        /// </summary>
        public bool UserHasModule { get; set; }

        /// <summary>
        /// Gibt die Bezeichnung des Moduls an
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gibt die verfügbaren AddOns zu den Modulen aus
        /// </summary>
        public Dictionary<int, Dictionary<string, ModuleAddOn>> AddOns { get; set; }

        /// <summary>
        /// Gibt die verfügbaren Parameter zu den Modulen aus
        /// </summary>
        public Dictionary<EParameter, KeyValue> Parameter { get; set; }
    }

    [Serializable()]
    public class ModuleAddOn
    {
        /// <summary>
        /// Gibt an ob die AddOns per default ausgewählt sein sollen
        /// </summary>
        public bool Default { get; set; }

        /// <summary>
        /// Gibt die Beschreibung des AddOns an
        /// </summary>
        public string Bez { get; set; }

        /// <summary>
        /// Für den INI Value
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gibt das AddOn an
        /// </summary>
        public Int16 AddOn { get; set; }

        /// <summary>
        /// Gibt die verfügbaren Parameter zu dem Modul aus
        /// </summary>
        public Dictionary<EParameter, KeyValue> Parameter { get; set; }
    }

    /// <summary>
    /// Modul-Parameter
    /// </summary>
    [Serializable()]
    public class ModuleParams
    {
        /// <summary>
        /// Moduls
        /// </summary>
        public int Modules { get; set; }

        /// <summary>
        /// Parameter
        /// </summary>
        public List<KeyValue> Values { get; set; }
    }
}
