/*
 * Invisible WinForms control that registers hotkeys on its own window handle through HotKeyNative
 * and raises HotKeyPressed with the key string. Each key gets a global atom as its id, and
 * m_HotKeys maps id to string, so WndProc can translate a message and removal can unregister.
 * AddHotKey makes sure the handle exists before registering, and Dispose unregisters everything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MySystemHotKey
{
    public class MySystemHotKey : Control
    {
        public delegate void HotKeyEventHandler(
            object sender,
            HotKeyEventArgs e);
        //Used to forward WndProc messages from the dummy window to the form. 
        private HotKeyEventHandler m_HotKeyPressed;

        /// <summary>
        /// Atom id → key string, as passed to AddHotKey.
        /// </summary>
        private Dictionary<int, string> m_HotKeys;

        //Constructor 
        public MySystemHotKey()
        {
            m_HotKeys = new Dictionary<int, string>();
        }

        public event HotKeyEventHandler HotKeyPressed
        {
            add { m_HotKeyPressed += value; }
            remove { m_HotKeyPressed -= value; }
        }

        //Internal function to add a hotkey 
        private bool add(string key)
        {
            // Re-adding a string first drops its old registration, so the same key is never held
            // twice.
            this.removeKey(key);

            // A zero atom is treated as failure and thrown as an exception, not returned as false.
            int c = HotKeyNative.GlobalAddAtom("object_" + key);
            if (c == 0)
            {
                throw new Exception(string.Format("{0} is already assigned.", key));
            }

            if (HotKeyNative.RegisterHotKey(this, c, key))
            {
                this.m_HotKeys.Add(c, key);
                return true;
            }
            // If registration fails, the atom is released so nothing leaks, and false is returned.
            HotKeyNative.GlobalDeleteAtom(c);
            return false;
        }

        public bool AddHotKey(string hotKey)
        {
            // Registration is tied to this control's handle, so a control that was never shown
            // gets one here.
            if (!this.IsHandleCreated)
            {
                this.CreateControl();
            }

            return this.add(hotKey);
        }

        //Remove all the Hot-Key 
        private void removeAllKeys()
        {
            foreach (KeyValuePair<int, string> var in m_HotKeys)
            {
                HotKeyNative.UnregisterHotKey(this, var.Key);
                HotKeyNative.GlobalDeleteAtom(var.Key);
            }
            // Cleared after the loop, since changing the dictionary inside foreach would throw.
            this.m_HotKeys.Clear();
        }

        //Internal method to remove a hotkey from m_HotKeys 
        private void removeKey(string strKey)
        {
            int key = 0;
            foreach (KeyValuePair<int, string> var in m_HotKeys)
            {
                if (var.Value == strKey)
                {
                    key = var.Key;
                    HotKeyNative.UnregisterHotKey(this, var.Key);
                    HotKeyNative.GlobalDeleteAtom(var.Key);
                    // The loop stops at the first match, and the entry is removed after it, so
                    // enumeration never sees a modified dictionary.
                    break;
                }
            }
            if (key > 0)
            {
                m_HotKeys.Remove(key);
            }
        }

        public void RemoveKey(string strKey)
        {
            removeKey(strKey);
        }

        public void RemoveAllKeys()
        {
            this.removeAllKeys();
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters while the handle still exists, before base disposal destroys it.
            this.removeAllKeys();
            base.Dispose(disposing);
        }


        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x312)
            {
                if ((this.m_HotKeyPressed != null))
                {
                    // WParam is read as an id registered in add; an id missing from m_HotKeys
                    // throws KeyNotFoundException. This message never reaches base.WndProc.
                    this.m_HotKeyPressed(this, new HotKeyEventArgs() { HotKey = this.m_HotKeys[m.WParam.ToInt32()] });
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        //DesignerGeneratedCode
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Visible = false;
            this.ResumeLayout(false);
        }
    }
}
