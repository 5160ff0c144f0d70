/*
 * Event data carrying an OutlookPanelItem and a module object of any type. Both properties have
 * public setters, so handlers can change either value after the event is raised.
 */
using System;
using Sellario.WinForms;

namespace Sellario.DatabaseApp.WinForms
{
    public sealed class DbModuleInitializeEventArgs : EventArgs
    {
        #region Fields
        private OutlookPanelItem outlookPanelItem;
        private Object dbModule;
        #endregion

        #region Public Properties
        #region DbModule
        /// <summary>
        /// Typed as Object; readers must cast it to the module type they expect.
        /// </summary>
        public Object DbModule
        {
            get{ return dbModule;}
            set{ dbModule=value;}
        } 
        #endregion

        #region OutlookPanelItem
        public OutlookPanelItem OutlookPanelItem
        {
            get{ return outlookPanelItem;}
            set{ outlookPanelItem=value;}
        }
        #endregion
        #endregion

        #region Constructors
        public DbModuleInitializeEventArgs(OutlookPanelItem outlookPanelItem, object dbModule)
        {
            this.outlookPanelItem = outlookPanelItem;
            this.dbModule = dbModule;
        } 
        #endregion
    }
}
