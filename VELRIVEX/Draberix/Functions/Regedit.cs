using Microsoft.Win32;

namespace Draberix.Functions
{
    public enum enmTypeKeyRegistry
    {
        HKEY_CURRENT_USER
    }

    /// <summary>
    /// Preferências de uma tela guardadas no registro, em Software\Draberix\&lt;chave&gt;.
    /// </summary>
    public class Regedit
    {
        private readonly RegistryKey Raiz;
        private readonly string Chave;

        public Regedit(string keyPath, enmTypeKeyRegistry root)
        {
            Raiz = Registry.CurrentUser;
            Chave = @"Software\Draberix\" + keyPath;
        }

        /// <summary>
        /// Devolve null quando a chave ou o valor ainda não existem.
        /// </summary>
        public object Read(string name)
        {
            using (RegistryKey key = Raiz.OpenSubKey(Chave))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        public void Write(string name, object value)
        {
            using (RegistryKey key = Raiz.CreateSubKey(Chave))
            {
                key.SetValue(name, value);
            }
        }
    }
}
