/*
 * Persists mini tool bar item states as XML in a file under the local application data folder, and
 * defines the collection and item types that the XML serializer reads and writes. A serializer
 * instance fixes its file path when it is constructed. Save replaces any existing file with the
 * serialized collection, Load turns the file back into a collection or yields null, and Delete
 * removes the file. The collection wraps an untyped list and exposes Count, an integer indexer and
 * Add, which are the members XmlSerializer uses to handle ICollection types. An event-args type
 * carries a customization type.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TeltaTro.Constants;

namespace TeltaTro.Controls
{
    public class MiniToolBarItemStatesSerializer
    {
        /// <summary>
        /// Full path of the XML file, fixed in the constructor, so every Save, Load and Delete on
        /// one instance acts on the same file.
        /// </summary>
        private readonly string _filePath = string.Empty;

        public MiniToolBarItemStatesSerializer(string fileName)
        {
            _filePath = Path.Combine(TeltaTroConstants.TeltaTroLocalAppDataFolder, fileName);
        }

        public void Save(MiniToolBarItemStates states, MiniToolBarCustomizationType customizationType)
        {
            // Any earlier file is removed before the new XML is written, so if a later step
            // throws, there are no earlier states left to load.
            Delete();

            var serializer = new XmlSerializer(typeof(MiniToolBarItemStates));

            using (TextWriter writer = new StreamWriter(_filePath))
            {
                serializer.Serialize(writer, states);
            }
        }

        /// <summary>
        /// Returns the deserialized states, or null when the file does not exist and also when
        /// opening or deserializing it throws; the exception is swallowed, so callers cannot tell
        /// an unreadable file from an absent one.
        /// </summary>
        public MiniToolBarItemStates Load()
        {
            if (File.Exists(_filePath))
            {
                StreamReader reader = null;
                try
                {
                    var serializer = new XmlSerializer(typeof(MiniToolBarItemStates));

                    reader = new StreamReader(_filePath);
                    var states = (MiniToolBarItemStates)serializer.Deserialize(reader);
                    reader.Close();
                    return states;
                }
                catch (Exception)
                {
                    // reader is still null if the StreamReader constructor itself threw, so it is
                    // closed only when it was actually opened.
                    if (reader != null)
                        reader.Close();
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true only when a file existed and was deleted; an absent file yields false
        /// without throwing.
        /// </summary>
        public bool Delete()
        {
            if (!File.Exists(_filePath)) return false;
            File.Delete(_filePath);
            return true;
        }
    }

    public class MiniToolBarEventArgs : EventArgs
    {
        public MiniToolBarCustomizationType MiniToolBarCustomizationType { get; private set; }
        public MiniToolBarEventArgs(MiniToolBarCustomizationType customizationType )
        {
            MiniToolBarCustomizationType = customizationType;
        }

    }

    [Serializable]
    public class MiniToolBarItemStates : System.Collections.ICollection, System.Collections.Generic.IEnumerable<MiniToolBarItemState>
    {
        public MiniToolBarItemStates() { }
        /// <summary>
        /// Out-of-range indexes return null instead of throwing; for example, index 3 on a two-item
        /// list gives null.
        /// </summary>
        public MiniToolBarItemState this[int index] { get { return (index < 0 || index >= _miniToolBarItemStates.Count) ? null : (MiniToolBarItemState)_miniToolBarItemStates[index]; } }
        #region ICollection Implementations

        /// <summary>
        /// Untyped backing list whose elements are cast to MiniToolBarItemState on every read; Add
        /// is the only member that inserts, and it takes only that type.
        /// </summary>
        private readonly System.Collections.ArrayList _miniToolBarItemStates = new System.Collections.ArrayList();

        public void CopyTo(Array a, int index)
        {
            _miniToolBarItemStates.CopyTo(a, index);
        }

        public int Count
        {
            get { return _miniToolBarItemStates.Count; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// The typed enumerator walks the list in insertion order and casts each element; the
        /// non-generic version hands out the list's own enumerator.
        /// </summary>
        public System.Collections.Generic.IEnumerator<MiniToolBarItemState> GetEnumerator()
        {
            foreach (MiniToolBarItemState state in _miniToolBarItemStates)
                yield return state;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _miniToolBarItemStates.GetEnumerator();
        }

        /// <summary>
        /// Gets the index of an item.
        /// </summary>
        /// <param name="name">Name of the MiniToolBarItemState.</param>
        /// <param name="category">Category of the MiniToolBarItemState.</param>
        /// <returns></returns>
        public int IndexOfItem(string name, string category)
        {
            var index = -1;
            // Linear scan that returns the first position where both Name and Category match by
            // ordinal string equality, or -1; for example, items (A, X) and (A, Y) searched with
            // (A, Y) give 1.
            for (int i = 0; i < _miniToolBarItemStates.Count; i++)
            {
                if (((MiniToolBarItemState)_miniToolBarItemStates[i]).Name == name && ((MiniToolBarItemState)_miniToolBarItemStates[i]).Category == category)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Gets the index of an item.
        /// </summary>
        /// <param name="name">Name of the MiniToolBarItemState.</param>
        /// <returns></returns>
        public int IndexOfItem(string name)
        {
            var index = -1;
            for (int i = 0; i < _miniToolBarItemStates.Count; i++)
            {
                // Matches on Name alone, so with (A, X) and (A, Y) a search for A returns 0, the
                // first match.
                if (((MiniToolBarItemState)_miniToolBarItemStates[i]).Name == name)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        #endregion
        /// <summary>
        /// The Add method will use the passed MiniToolBarItemState and add new item to the MiniToolBarItemStates
        /// It is not guranteed to check if (MiniToolBarItemState) already contains in the MiniToolBarItemStates
        /// but the State Serialize function will check for duplicates.
        /// </summary>
        /// <param name="miniToolBarItemState">State of ToolBar button we want to persist.</param>
        public void Add(MiniToolBarItemState miniToolBarItemState)
        {
            // Appends to the end without looking for an equal entry, so repeated items are kept
            // and the IndexOfItem overloads find the earliest one.
            _miniToolBarItemStates.Add(miniToolBarItemState);
        }
    }

    [Serializable]
    public class MiniToolBarItemState
    {
        public MiniToolBarItemState(string name, string category, int rowIndex, string label, string iconPath)
        {
            Name = name;
            Category = category;
            RowIndex = rowIndex;
            Label = label;
            IconPath = iconPath;
        }
        /// <summary>
        /// The parameterless constructor lets XmlSerializer create items; items made this way start
        /// with an empty Name and a null Category, Label and IconPath.
        /// </summary>
        public MiniToolBarItemState() { }
        public string Name { get; set; } = string.Empty;
        public string Category { get; set; }
        public int RowIndex { get; set; }
        public string Label { get; set; }
        public string IconPath { get; set; }
    }
}
