/*
 * Contract for a named list of string values addressed by integer id. It has a default id,
 * shared-list support, add, delete and count operations, and a dialog shown over a parent window
 * handle. It also holds variable name, separator and default tag settings.
 */
using System;

namespace SyvaTor.QuaneTra
{
    public interface IPickList : IDisposable
    {
        string Name { get; set; }

        bool Shared { get; set; }

        int DefaultId { get; set; }

        string GetValue(int iId);

        void SetValue(int iId, string sValue);

        bool AddValue(string sValue);

        bool DeleteValue(int iId);

        int Count { get; }

        int ShowDialog(IntPtr hParent);

        string VariableName { get; set; }

        string VariableSeparator { get; set; }

        string VariableDefaultTagItem { get; set; }

        void LoadSharedList();
    }
}
