using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Xml;

using MILATIA.Serialize;
using MILATIA.Base.Helper;

namespace MILATIA.Configuration
{
	/// <summary>
	/// Klasse zur Verwaltung von Serialisierung/Xml von Objekten
	/// </summary>
	public class ManagedConfiguration
	{
		/// <summary>
		/// Wird zur erzeugung des Xmls benutzt
		/// </summary>
		private XmlDocument _xDoc = new XmlDocument();

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ManagedConfiguration()
		{
		}

		/// <summary>
		/// Ließt die Konfiguration in ein Objekt
		/// </summary>
		/// <param name="Obj">Objekt in das gelesen werden soll</param>
		/// <param name="ConfFile">Konfigurationsdatei</param>
		public void Load(object Obj, string ConfFile)
		{
			if (File.Exists(ConfFile))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;

				xDoc.LoadXml(File.ReadAllText(ConfFile));

				XmlToObject(Obj, xDoc.DocumentElement);
			}
		}

		/// <summary>  
		/// Speichert die Konfiguration in ein File
		/// </summary>
		/// <param name="Obj">Objekt das gespeichert wird</param>
		/// <param name="ConfFile">Konfigurationsdatei</param>
		public void Save(object Obj, string ConfFile)
		{
			XmlDocument xDoc = new XmlDocument();

			xDoc.AppendChild(ObjectToXml(Obj, "ConfigRoot", xDoc));

			File.WriteAllText(ConfFile, xDoc.OuterXml);
		}

		/// <summary>
		/// Wandelt ein Xml mit ManagedConfiguration Daten in ein Objekt
		/// </summary>
		/// <param name="so">Serialisiertes Objekt</param>
		/// <param name="xNode">XmlKnoten für Objekt</param>
		private void XmlToObject(object so, XmlElement xNode)
		{
			if (so.GetType().Name == xNode.Attributes["Type"].Value)
			{
				try
				{
					// Alle Properties bearbeiten
					foreach (PropertyInfo pi in so.GetType().GetProperties())
					{
						// Testen ob Property konfigurierbar ist
						foreach (object ob in pi.GetCustomAttributes(typeof(ConfigurePropertyAttribute), false))
						{
							if (((ConfigurePropertyAttribute)(ob)).ConfigMode == EConfigMode.Write || ((ConfigurePropertyAttribute)(ob)).ConfigMode == EConfigMode.ReadWrite)
							{
								// XmlElement für Property von Root-Element holen
								System.Xml.XmlElement xEle = xNode[pi.Name];

								// null-Test
								if (xEle != null)
								{
									if (System.Type.GetTypeCode(pi.PropertyType) != TypeCode.Object && xEle.Attributes["Type"].Value == pi.PropertyType.Name)
									{
										// 'normale' Property
										// Wert aus XmlElement lesen
										string oValue = xEle.Attributes["Value"].Value;

										// Property auf berechneten Wert setzen
										pi.SetValue(so, Convert.ChangeType(StringToObject(oValue, pi.PropertyType), pi.PropertyType), null);
									}
									else if (pi.GetValue(so, null).GetType().GetCustomAttributes(typeof(ConfigureClassAttribute), false).Length != 0)
									{
										// Neues Objekt welches auch konfiguriert wird
										XmlToObject(pi.GetValue(so, null), xEle);
									}
									else
									{
										// Implementiert einer der beiden Interfaces?
										// A. IDictionary
										if (pi.GetValue(so, null) is IDictionary)
										{
											// Interface holen
											IDictionary iDic = (IDictionary) pi.GetValue(so, null);

											// KeyValue-Typ abfragen
											Type kType;
											Type vType;
											if (iDic.GetType().IsGenericType)
											{
												// Generic Typen bestimmen
												Type[] gType = iDic.GetType().GetGenericArguments();
												kType = gType[0];
												vType = gType[1];
											}
											else
											{
												// Object verwenden
												kType = typeof(Object);
												vType = typeof(Object);
											}

											// durch alle Eintäge of IDictionary durchgehen
											foreach (XmlElement xEleSave in xEle.ChildNodes)
											{
												try
												{
													// Key der Konfi dem IDic hinzufügen
													iDic.Add(StringToObject(xEleSave.Attributes["DicKey"].Value, kType), StringToObject(xEleSave.Attributes["DicValue"].Value, vType));
												}
												catch (System.Exception e)
												{
													LogHelper.Add("Fehler beim laden eines Eintrages für ein IDictionary");
													throw new System.ApplicationException("Error loading IDictionary Entry", e);
												}
											}

											// Setze die Property auf das IDictionary
											pi.SetValue(so, iDic, null);
										}
										// B. IList
										else if (pi.GetValue(so, null) is IList)
										{
											// Interface holen
											IList iList = (IList) pi.GetValue(so, null);

											// VAlue-Typ abfragen
											Type lType;
											if (iList.GetType().IsGenericType)
											{
												// Generic Typen bestimmen
												Type[] gType = iList.GetType().GetGenericArguments();
												lType = gType[0];
											}
											else
											{
												// Object verwenden
												lType = typeof(Object);
											}

											// durch alle Eintäge der IList durchgehen
											foreach (XmlElement xEleSave in xEle.ChildNodes)
											{
												try
												{
													// Wert der Konfi der IList hinzufügen
													iList.Add(lType == typeof(Object) ? StringToObject(xEleSave.Attributes["ListValue"].Value, lType) : Convert.ChangeType(StringToObject(xEleSave.Attributes["ListValue"].Value, lType), lType));
												}
												catch (System.Exception e)
												{
													LogHelper.Add("Fehler beim laden eines Eintrages für ein IList");
													throw new System.ApplicationException("Error loading IList Entry", e);
												}
											}

											// Setze die Property auf das IList
											pi.SetValue(so, iList, null);
										}
										// C. Nichts passendes gefunden
										else
										{
											// Das Objekt wird ganz normal serialisiert gesetzt
											string oValue = xEle.Attributes["Value"].Value;
											pi.SetValue(so, Convert.ChangeType(StringToObject(oValue, pi.PropertyType), pi.PropertyType), null);
										}
									}
								}
							}
						}
					}
				}
				catch (System.Exception e)
				{
					throw new ApplicationException("Error", e);
				}
			}
		}

		/// <summary>
		/// Wandelt eine Manged Configuration in ein Xml um
		/// </summary>
		/// <param name="so">Serialisiertes Objekt</param>
		/// <param name="NodeName">Name des Root-Elements</param>
		/// <param name="xDoc">Xml Dokument</param>
		/// <returns>XmlKnoten</returns>
		private XmlNode ObjectToXml(object so, string NodeName, XmlDocument xDoc)
		{
			// XmlElement anlegen
			XmlElement xEle = xDoc.CreateElement(NodeName);

			// Attribute für den Typ des Objektes anlegen
			XmlAttribute xAttr = xDoc.CreateAttribute("Type");
			xAttr.Value = so.GetType().Name;
			xEle.Attributes.Append(xAttr);

			try
			{
				// Alle Properties bearbeiten
				foreach (PropertyInfo pi in so.GetType().GetProperties())
				{
					// Testen ob Property konfigurierbar ist
					if (pi.GetCustomAttributes(typeof(ConfigurePropertyAttribute), false).Length != 0)
					{
						if (((ConfigurePropertyAttribute)pi.GetCustomAttributes(typeof(ConfigurePropertyAttribute), false)[0]).ConfigMode == EConfigMode.Write || ((ConfigurePropertyAttribute)pi.GetCustomAttributes(typeof(ConfigurePropertyAttribute), false)[0]).ConfigMode == EConfigMode.ReadWrite)
						{
							// Wert von Property lesen
							object pValue = pi.GetValue(so, null);

							if (pValue != null)
							{
								// Handelt es sich um primitiven Typ?
								if (System.Type.GetTypeCode(pi.PropertyType) != TypeCode.Object)
								{
									// 'normale' Property
									XmlElement xEleNode = xDoc.CreateElement(pi.Name);
									XmlAttribute xAttribNode = xDoc.CreateAttribute("Value");
									xAttribNode.Value = ObjectToString(pValue, pValue.GetType());
									xEleNode.Attributes.Append(xAttribNode);
									xAttribNode = xDoc.CreateAttribute("Type");
									xAttribNode.Value = pValue.GetType().Name;
									xEleNode.Attributes.Append(xAttribNode);
									xEle.AppendChild(xEleNode);
								}
								else if (pValue.GetType().GetCustomAttributes(typeof(ConfigureClassAttribute), false).Length != 0)
								{
									// Handelt es sich um eine konfigurierbare Klasse?								
									xEle.AppendChild(ObjectToXml(pValue, pi.Name, xDoc));
								}
								else
								{
									// Implementiert einer der beiden Interfaces?
									// A. IDictionary
									if (pValue is IDictionary)
									{
										// Interface holen
										IDictionary iDic = (IDictionary) pValue;

										// KeyValue-Typ abfragen
										Type kType;
										Type vType;
										if (iDic.GetType().IsGenericType)
										{
											// Generic Typen bestimmen
											Type[] gType = iDic.GetType().GetGenericArguments();
											kType = gType[0];
											vType = gType[1];
										}
										else
										{
											// Object verwenden
											kType = typeof(Object);
											vType = typeof(Object);
										}

										// Element für IDictionary anlegen
										XmlElement xEleSave = xDoc.CreateElement(pi.Name);
										// KeyValue-Typ testen
										XmlAttribute xmlAttrSave = xDoc.CreateAttribute("DicKeyType");
										xmlAttrSave.Value = kType.Name;
										xEleSave.Attributes.Append(xmlAttrSave);
										xmlAttrSave = xDoc.CreateAttribute("DicValueType");
										xmlAttrSave.Value = vType.Name;
										xEleSave.Attributes.Append(xmlAttrSave);

										// durch alle Eintäge of IDictionary durchgehen
										foreach (DictionaryEntry dEntr in iDic)
										{
											try
											{
												// neues XmlElement für Entry anlegen
												XmlElement xEleSaveEntry = xDoc.CreateElement("DicEntry");

												// Key des Dictionaries in den XmlElement speichern
												XmlAttribute xmlAttrSaveEntry = xDoc.CreateAttribute("DicKey");
												xmlAttrSaveEntry.Value = ObjectToString(dEntr.Key, kType);
												xEleSaveEntry.Attributes.Append(xmlAttrSaveEntry);

												// Value des DicEntries in den XmlElement speichern
												xmlAttrSaveEntry = xDoc.CreateAttribute("DicValue");
												xmlAttrSaveEntry.Value = ObjectToString(dEntr.Value, vType);
												xEleSaveEntry.Attributes.Append(xmlAttrSaveEntry);

												// XmlElement für DicEntry dem XmlElement für IDictionary zufügen
												xEleSave.AppendChild(xEleSaveEntry);
											}
											catch (System.Exception e)
											{
												throw new ApplicationException("Error", e);
											}
										}

										// XmlElement semichern
										xEle.AppendChild(xEleSave);
									}
									// B. IList
									else if (pValue is IList)
									{
										// Interface holen
										IList iList = (IList) pValue;

										// Value-Typ abfragen
										Type lType;
										if (iList.GetType().IsGenericType)
										{
											// Generic Typ bestimmen
											Type[] gType = iList.GetType().GetGenericArguments();
											lType = gType[0];
										}
										else
										{
											// Object verwenden
											lType = typeof(Object);
										}

										// Element für IList anlegen
										XmlElement xEleSave = xDoc.CreateElement(pi.Name);
										// Value-Typ testen
										XmlAttribute xmlAttrSave = xDoc.CreateAttribute("ListValueType");
										xmlAttrSave.Value = lType.Name;
										xEleSave.Attributes.Append(xmlAttrSave);

										// durch alle Eintäge of IList durchgehen
										foreach (object lEntr in iList)
										{
											try
											{
												// neues XmlElement für Entry anlegen
												XmlElement xEleSaveEntry = xDoc.CreateElement("ListEntry");

												// Wert der Liste in den XmlElement speichern
												XmlAttribute xmlAttrSaveEntry = xDoc.CreateAttribute("ListValue");
												xmlAttrSaveEntry.Value = ObjectToString(lEntr, lType);
												xEleSaveEntry.Attributes.Append(xmlAttrSaveEntry);

												// XmlElement für ListEntry dem XmlElement für IList zufügen
												xEleSave.AppendChild(xEleSaveEntry);
											}
											catch (System.Exception e)
											{
												throw new ApplicationException("Error", e);
											}
										}

										// XmlElement semichern
										xEle.AppendChild(xEleSave);
									}
									// C. Nichts passendes gefunden
									else
									{
										// 'normale' Property
										XmlElement xEleNode = xDoc.CreateElement(pi.Name);
										XmlAttribute xAttribNode = xDoc.CreateAttribute("Value");
										xAttribNode.Value = ObjectToString(pValue, pValue.GetType());
										xEleNode.Attributes.Append(xAttribNode);
										xAttribNode = xDoc.CreateAttribute("Type");
										xAttribNode.Value = pValue.GetType().Name;
										xEleNode.Attributes.Append(xAttribNode);
										xEle.AppendChild(xEleNode);
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				throw new ApplicationException("Error", e);
			}

			return xEle;
		}

		/// <summary>
		/// Konvertieren eines Wertes mittels ManagedSerialisierung
		/// </summary>
		/// <param name="value">Wert oder Objekt als Object</param>
		/// <param name="oType">ObjektTyp</param>
		/// <returns>Base64</returns>
		private string ObjectToString(object value, Type oType)
		{
			if (System.Type.GetTypeCode(oType) != TypeCode.Object)
			{
				// Enumeration als Zahl speichern
				if (oType.BaseType == typeof(Enum))
					return ((int)value).ToString();
				else
					return System.Convert.ToString(value);
			}
			else
			{
				if (value != null)
					return Convert.ToBase64String(BinarySerializer.SerializeToByteArray(value));
				else
					return "";
			}
		}

		/// <summary>
		/// Konvertiert einen Wert aus einem String in ein Object
		/// </summary>
		/// <param name="value">string, der ein Value oder ein Base64String enthält</param>
		/// <param name="oType">Objekt Typ</param>
		/// <returns>Wert/Objekt - Achtung immer noch ein Object!</returns>
		private object StringToObject(string value, Type oType)
		{
			if (System.Type.GetTypeCode(oType) != TypeCode.Object)
				return oType.IsEnum ? Enum.ToObject(oType, ConvertFromTo(value, oType)) : ConvertFromTo(value, oType);
			else
			{	
				if (value != null)
					return BinarySerializer.DeserializeFromByteArray(Convert.FromBase64String(value));
				else
					return "";	
			}
		}

		/// <summary>
		/// Converting from to
		/// </summary>
		/// <param name="from">Source Object</param>
		/// <param name="to">Destination Object</param>
		/// <returns>object with converted corresponding type</returns>
		private object ConvertFromTo(object from, Type to)
		{
			object res = null;

			try
			{
				switch (System.Type.GetTypeCode(to))
				{
					case System.TypeCode.Boolean:
						res = System.Convert.ToBoolean(from);
						break;
					case System.TypeCode.Byte:
						res = System.Convert.ToByte(from);
						break;
					case System.TypeCode.Char:
						res = System.Convert.ToChar(from);
						break;
					case System.TypeCode.DateTime:
						res = System.Convert.ToDateTime(from);
						break;
					case System.TypeCode.Decimal:
						//Hier wegen falschem Komma
						from = ((string)from).Replace(",", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
						res = System.Convert.ToDecimal(from);
						break;
					case System.TypeCode.Double:
						from = ((string)from).Replace(",", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
						res = System.Convert.ToDouble(from);
						break;
					case System.TypeCode.Int16:
						res = System.Convert.ToInt16(from);
						break;
					case System.TypeCode.Int32:
						res = System.Convert.ToInt32(from);
						break;
					case System.TypeCode.Int64:
						res = System.Convert.ToInt64(from);
						break;
					case System.TypeCode.SByte:
						res = System.Convert.ToSByte(from);
						break;
					case System.TypeCode.Single:
						from = ((string)from).Replace(",", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
						res = System.Convert.ToSingle(from);
						break;
					case System.TypeCode.String:
						res = System.Convert.ToString(from);
						break;
					case System.TypeCode.UInt16:
						res = System.Convert.ToUInt16(from);
						break;
					case System.TypeCode.UInt32:
						res = System.Convert.ToUInt32(from);
						break;
					case System.TypeCode.UInt64:
						res = System.Convert.ToUInt64(from);
						break;
				}
			}
			catch (System.Exception E)
			{
				LogHelper.Add("Converting Item Error to: " + System.Type.GetTypeCode(to).ToString());
				throw new System.ApplicationException("Converting Item Error to: " + System.Type.GetTypeCode(to).ToString(), E);
			}

			return res;
		}
	}
}
