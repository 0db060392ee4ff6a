/*
 * Wraps a database table name and displays it with its bracket or double-quote quoting removed,
 * keeping at most two dot-separated parts.
 */
using System;
using GalaSoft.MvvmLight;

namespace Manager.ViewModel {
    public class DbTableItem {
        #region Constructors

        public DbTableItem(string name) {
            Name = name;
        }

        #endregion Constructors

        #region Properties

        public string Name { get; }

        #endregion Properties

        #region Overriden methods

        public override string ToString() {
            // "[dbo].[Orders]" splits on "].[" into "[dbo" and "Orders]" and shows as dbo.Orders;
            // a plain "dbo.Orders" has no delimiter and is shown unchanged.
            var fragments = Name.Split(Delimiters, StringSplitOptions.RemoveEmptyEntries);
            return fragments.Length <= 1 ? Strip(Name) : $"{Strip(fragments[0])}.{Strip(fragments[1])}";
        }

        #endregion Overriden methods

        #region Utility

        private static readonly string[] Delimiters = { "].[", "\".\"" };

        private static string Strip(string str) => str.TrimStart('[', '"').TrimEnd(']', '"');

        #endregion Utility
    }
}
