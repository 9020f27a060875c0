/*
 * Copies a registry key with all its values and subkeys, recursively, to another name under the
 * same parent, and can rename a key by copying it and deleting the original.
 */
using Microsoft.Win32;

namespace CustomAction
{
    public class RegistryTools
    {
        /// <summary>
        /// Always returns true; a failure in the copy throws before the delete, so the source is
        /// removed only after a complete copy.
        /// </summary>
        public bool RenameSubKey(RegistryKey parentKey, string subKeyName, string newSubKeyName)
        {
            CopyKey(parentKey, subKeyName, newSubKeyName);
            parentKey.DeleteSubKeyTree(subKeyName);
            return true;
        }

        /// <summary>
        /// The destination is created or opened, so values copied into an existing key overwrite
        /// same-named ones and leave the others. Exceptions are not caught here and propagate to
        /// the caller.
        /// </summary>
        public bool CopyKey(RegistryKey parentKey, string keyNameToCopy, string newKeyName)
        {
            //Create new key
            RegistryKey destinationKey = parentKey.CreateSubKey(newKeyName);

            //Open the sourceKey we are copying from
            RegistryKey sourceKey = parentKey.OpenSubKey(keyNameToCopy);

            RecurseCopyKey(sourceKey, destinationKey);
            return true;
        }

        private void RecurseCopyKey(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            //copy all the values
            foreach (string name in sourceKey.GetValueNames())
            {
                // DoNotExpandEnvironmentNames keeps expandable strings unexpanded, and passing the
                // kind along preserves each value's registry type.
                var objValue = sourceKey.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                var valKind = sourceKey.GetValueKind(name);
                destinationKey.SetValue(name, objValue, valKind);
            }

            //For Each subKey 
            //Create a new subKey on destinationKey 
            //Call myself 
            foreach (string sourceSubKeyName in sourceKey.GetSubKeyNames())
            {
                // Subkeys are opened read-only, which is enough for copying from them.
                RegistryKey sourceSubKey = sourceKey.OpenSubKey(sourceSubKeyName);
                RegistryKey destSubKey = destinationKey.CreateSubKey(sourceSubKeyName);
                RecurseCopyKey(sourceSubKey, destSubKey);
            }
        }
    }
}
