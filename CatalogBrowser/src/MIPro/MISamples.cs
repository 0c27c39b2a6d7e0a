using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace LANVARIO.MIPro.MISamples
{
    /// <summary>
    /// An ICommand that runs a delegate; it can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _execute != null;
        }

        public void Execute(object parameter)
        {
            if (_execute != null)
                _execute(parameter);
        }
    }

    /// <summary>
    /// A key/value pair that XmlSerializer can write and read (KeyValuePair cannot be).
    /// </summary>
    [Serializable]
    public class KeyValuePairSerializable
    {
        public KeyValuePairSerializable()
        {
        }

        public KeyValuePairSerializable(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Appends the pairs of source to target as KeyValuePairs.
        /// </summary>
        public static void GetKeyValueProperties(List<KeyValuePair<string, string>> target, List<KeyValuePairSerializable> source)
        {
            if (target == null || source == null)
                return;
            foreach (KeyValuePairSerializable pair in source)
                target.Add(new KeyValuePair<string, string>(pair.Key, pair.Value));
        }
    }
}
