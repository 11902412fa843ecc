/*
 * Event data carrying the key string that MySystemHotKey registered, passed when that hotkey
 * fires.
 */
using System;

namespace MySystemHotKey
{
    public class HotKeyEventArgs : EventArgs
    {
        private string hotKey;

        public HotKeyEventArgs()
        {

        }

        public string HotKey
        {
            get => hotKey;
            set => hotKey = value;
        }
    }
}
