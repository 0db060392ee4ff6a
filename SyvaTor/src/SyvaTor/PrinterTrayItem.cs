/*
 * Describes one paper tray of a printer by its printer name, tray name and alias. ToString joins
 * these three values with '#' into a single string.
 */
using System.Globalization;
using System.Management;
using System.Printing;
using System.Runtime.CompilerServices;
using PluginInterface;
using SyvaTor.Entities;
using SyvaTor.QuaneTra;

namespace SyvaTor;

public partial class PrinterTrayItem
{
    private string m_PrinterName;

    private string m_TrayName;

    private string m_TrayAlias;

    public string PrinterName
    {
        get
        {
            return m_PrinterName;
        }
        set
        {
            m_PrinterName = value;
        }
    }

    public string Name
    {
        get
        {
            return m_TrayName;
        }
        set
        {
            m_TrayName = value;
        }
    }

    public string Alias
    {
        get
        {
            return m_TrayAlias;
        }
        set
        {
            m_TrayAlias = value;
        }
    }

    public override string ToString()
    {
        // Example: printer "P1", tray "Tray 2", alias "Upper" gives "P1#Tray 2#Upper"; a null
        // alias formats as empty, giving "P1#Tray 2#".
        return string.Format(CultureInfo.InvariantCulture, "{0}#{1}#{2}", PrinterName, Name, Alias);
    }
}
