/*
 * Shared base view model for conditions. It holds the expression text with change notification, a
 * rank used to order suggestions, a display name and a parent link; Parent and FriendlyName can be
 * set only from within the assembly.
 */
using System;

namespace TeltaTro.Controls.ViewModels
{
    public class ConditionBase : ViewModelBase
    {
        private string _expression;

        public ConditionBase Parent { get; internal set; }

        public string Expression
        {
            get { return _expression; }
            set
            {
                if (value != _expression)
                {
                    _expression = value;
                    OnPropertyChanged("Expression");
                }
            }
        }

		public int Rank { get; set; }

		public string FriendlyName { get; internal set; }

		public virtual Uri ImageSource
        {
            get { return null; }
        }

    }
}
