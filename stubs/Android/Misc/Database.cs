// Stand-in for the Android API: Android.Database.ICursor, with a one-row cursor the content resolver answers with.
using System;
using System.Collections.Generic;

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int GetColumnIndex(string columnName);

        bool MoveToFirst();

        string GetString(int columnIndex);

        void Close();
    }

    internal sealed class RowCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] _columns;
        private readonly Dictionary<string, string> _row;
        private bool _onRow;

        public RowCursor(string[] columns, Dictionary<string, string> row)
        {
            _columns = columns;
            _row = row;
        }

        public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);

        public bool MoveToFirst() => _onRow = true;

        public string GetString(int columnIndex)
        {
            // Reading before MoveToFirst throws CursorIndexOutOfBoundsException on Android, not
            // this IndexOutOfRangeException.
            if (!_onRow || columnIndex < 0 || columnIndex >= _columns.Length)
            {
                throw new IndexOutOfRangeException("No such column: " + columnIndex);
            }

            return _row.TryGetValue(_columns[columnIndex], out var value) ? value : null;
        }

        public void Close() => Dispose();
    }
}
