/*
 * Defines the module contracts: a two-value run mode, a message delegate carrying an integer
 * command and an object, and two interfaces. One is for a managed module, and the other is for a
 * module main template that adds a container, panels, a menu, a status bar and a tool strip. Both
 * interfaces expose Sleep, Start and Stop, shared and used async type arrays, and a ModuleMessage
 * event.
 */
namespace MILATIA.Modules {
    public enum EModuleMode {
        Background = 0,
        Form = 1
    }

    public delegate void ModuleMessageDelegate(int cmd, object item);

    public interface IManagedModul {
        void Sleep();
        void Start();
        void Stop();
        void AddSyncObject(object o);
        void SyncMethodCall(int cmd, object item);
        object[] SharedAsyncTypes { get; }
        object[] UsedAsyncTypes { get; }
        event ModuleMessageDelegate ModuleMessage;
    }

    public interface IManagedModulMainTemplate {
        IMainContainer Container { get; }
        System.Windows.Forms.Panel LeftPanel { get; set; }
        System.Windows.Forms.MenuStrip MenueStrip { get; set; }
        System.Windows.Forms.Form MiddlePanel { get; set; }
        event ModuleMessageDelegate ModuleMessage;
        void SaveInvokeModuleMessage(int cmd, object item);
        object[] SharedAsyncTypes { get; }
        object[] UsedAsyncTypes { get; }
        void Sleep();
        void Start();
        System.Windows.Forms.StatusStrip StatusBar { get; set; }
        void Stop();
        System.Windows.Forms.ToolStripPanel ToolStrip { get; set; }
    }

    /// <summary>
    /// The main window that holds a module (IManagedModulMainTemplate.Container).
    /// </summary>
    public interface IMainContainer {
    }
}
