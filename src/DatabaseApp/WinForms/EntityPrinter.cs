/*
 * Turns an entity into labelled plain text and shows it in a print preview dialog. For each entity
 * type, the properties marked with PrintableAttribute and a ResourceManager for the type's
 * assembly are looked up once and kept in static dictionaries. GetText then writes one "label:
 * value" entry per property, taking labels from resources keyed by type and property name. A
 * single static PrintableTextDocument holds the text for each preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace Sellario.DatabaseApp.WinForms
{
    public sealed class EntityPrinter
    {
        #region Fields
        private static Dictionary<Type, ResourceManager> resourcesManagers;
        private static Dictionary<Type, List<PropertyInfo>> propertiesInfo;
        /// <summary>
        /// Shared by all calls; each Print or ShowPrintDialog replaces its text before showing it.
        /// </summary>
        private static PrintableTextDocument _document;
        #endregion

        #region Constructors
        static EntityPrinter()
        {
            resourcesManagers = new Dictionary<Type, ResourceManager>();
            propertiesInfo = new Dictionary<Type, List<PropertyInfo>>();
        }
        #endregion

        #region Auxiliar Properties

        #region Document
        private static PrintableTextDocument Document
        {
            get 
            {
                if (_document == null)
                {
                    _document = new PrintableTextDocument();
                }
                return _document; 
            }
            set { _document = value; }
        } 
        #endregion

        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the document text, then ShowPrintDialog sets it again from the same item, so the
        /// entity's properties are read twice.
        /// </summary>
        public static void Print(Entity item)
        {
            Document.Text = GetText(item);
            ShowPrintDialog(item);
        }

        public static void ShowPrintDialog(Entity item)
        {
            using (PrintPreviewDialog d = new PrintPreviewDialog())
            {
                Document.Text = GetText(item);
                d.Document = Document;
                // ShowDialog blocks until the preview closes; the dialog is then disposed, but the
                // shared document is kept.
                d.ShowDialog();
            }
        }
        #endregion

        #region Auxiliar Methods
        private static string GetText(Entity item)
        {
            Type entityType = item.GetType();
            // Both caches are filled together, so checking one covers the other.
            if (!propertiesInfo.ContainsKey(entityType))
            {
                AddPrintablePropeties(entityType);
                AddResourcesManager(entityType);
            }

            StringBuilder sb = new StringBuilder();
    
            ResourceManager rm = resourcesManagers[entityType];

            foreach (PropertyInfo prop in propertiesInfo[entityType])
            {
                // For a type Customer and a property Name the key is "Customer_Name"; a missing
                // string falls back to the property name.
                string key = string.Format("{0}_{1}", entityType.Name, prop.Name);
                string propValue = rm.GetString(key) ?? prop.Name;
                object val = prop.GetValue(item, null);
                // AppendFormat writes a null value as an empty string, and each entry is followed
                // by a blank line.
                sb.AppendFormat("{0}: {1}", propValue, val);
                sb.AppendLine();
                sb.AppendLine();
            }

            return sb.ToString();
        }
        
        private static void AddResourcesManager(Type type)
        {
            string asmName = type.Assembly.FullName;
            // The simple assembly name is the part of FullName before the first comma, so a full
            // name beginning "Sales, " gives the base name "Sales.GenResources".
            string name = asmName.Substring(0, asmName.IndexOf(','));
            
            string baseName = string.Format("{0}.GenResources", name);
            ResourceManager rm = new ResourceManager(baseName, type.Assembly);
            resourcesManagers.Add(type, rm);
        }

        private static void AddPrintablePropeties(Type type)
        {
            List<PropertyInfo> printablePropertiesInfo = new List<PropertyInfo>();
            foreach (PropertyInfo property in type.GetProperties())
            {
                // An inherited PrintableAttribute counts too; properties print in the order
                // GetProperties returns them.
                if (property.GetCustomAttributes(typeof(PrintableAttribute), true).Length > 0)
                {
                    printablePropertiesInfo.Add(property);
                }
            }
            propertiesInfo.Add(type, printablePropertiesInfo);
        }
        #endregion
    }
}
