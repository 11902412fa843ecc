// On Windows, the kernel32 atom and user32 hot-key calls. Elsewhere (Mono on Linux has neither and
// never sends WM_HOTKEY) a plain stand-in keeps the atoms and the registrations in memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MySystemHotKey
{
    internal static class HotKeyNative
    {
        private const int MOD_ALT = 1, MOD_CONTROL = 2, MOD_SHIFT = 4, MOD_WIN = 8;
        private static readonly bool Windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        private static readonly Dictionary<string, int> Atoms = new Dictionary<string, int>();
        private static int NextAtom = 0xC000;
        private static readonly Dictionary<int, Keys> Registrations = new Dictionary<int, Keys>();

        [DllImport("kernel32", EntryPoint = "GlobalAddAtom", CharSet = CharSet.Unicode)]
        private static extern ushort NativeGlobalAddAtom(string name);

        [DllImport("kernel32", EntryPoint = "GlobalDeleteAtom")]
        private static extern ushort NativeGlobalDeleteAtom(ushort atom);

        [DllImport("user32", EntryPoint = "RegisterHotKey")]
        private static extern bool NativeRegisterHotKey(IntPtr hWnd, int id, int modifiers, int key);

        [DllImport("user32", EntryPoint = "UnregisterHotKey")]
        private static extern bool NativeUnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>The atom for a name (the same name gives the same atom); 0 on failure.</summary>
        public static int GlobalAddAtom(string name)
        {
            if (Windows) return NativeGlobalAddAtom(name);
            lock (Atoms)
            {
                if (!Atoms.TryGetValue(name, out int atom))
                    Atoms[name] = atom = NextAtom++;
                return atom;
            }
        }

        /// <summary>Releases the atom; 0 on success.</summary>
        public static int GlobalDeleteAtom(int atom)
        {
            if (Windows) return NativeGlobalDeleteAtom((ushort)atom);
            lock (Atoms)
            {
                foreach (var pair in Atoms)
                    if (pair.Value == atom) { Atoms.Remove(pair.Key); return 0; }
                return atom;
            }
        }

        /// <summary>
        /// Registers a key such as "Ctrl+Shift+F5" (modifiers Alt, Ctrl or Control, Shift and Win,
        /// then a Keys name, joined by '+') for the control under the id; false when the key cannot
        /// be read or is taken.
        /// </summary>
        public static bool RegisterHotKey(Control control, int id, string key)
        {
            int modifiers = 0;
            Keys keys = Keys.None;
            string[] parts = key.Split('+');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (i < parts.Length - 1)
                {
                    switch (part.ToUpperInvariant())
                    {
                        case "ALT": modifiers |= MOD_ALT; keys |= Keys.Alt; break;
                        case "CTRL":
                        case "CONTROL": modifiers |= MOD_CONTROL; keys |= Keys.Control; break;
                        case "SHIFT": modifiers |= MOD_SHIFT; keys |= Keys.Shift; break;
                        case "WIN": modifiers |= MOD_WIN; break;
                        default: return false;
                    }
                }
                else if (!Enum.TryParse(part, true, out Keys code) || code == Keys.None || (code & Keys.Modifiers) != 0)
                    return false;
                else keys |= code;
            }
            if (Windows) return NativeRegisterHotKey(control.Handle, id, modifiers, (int)(keys & Keys.KeyCode));
            lock (Registrations)
            {
                if (Registrations.ContainsValue(keys) || Registrations.ContainsKey(id)) return false;
                Registrations[id] = keys;
                return true;
            }
        }

        public static bool UnregisterHotKey(Control control, int id)
        {
            if (Windows) return NativeUnregisterHotKey(control.Handle, id);
            lock (Registrations) return Registrations.Remove(id);
        }
    }
}
