/*
 * Declares an event for showing a configuration dialog, with arguments that carry a handled flag.
 */
using System.ComponentModel;

namespace MILATIA.Windows.Forms
{
    public interface IManagedFormEvents
    {
        event NormTwoGenericsDelegate<ConfigSettingsDialog, HandledEventArgs> ShowConfiguration;
    }
}
