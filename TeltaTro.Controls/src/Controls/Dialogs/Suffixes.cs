/*
 * Defines suffix choices as an identifier with a caption and description. SuffixCollection is a
 * ready-made observable list that XAML can instantiate directly.
 */
using TeltaTro.Types.Data;
using System.Collections.ObjectModel;

namespace TeltaTro.Controls.Dialogs
{
    public class Suffixes
    {
        public Suffixes(SuffixesEnum id, string caption, string description)
        {
            this.Id = id;
            this.Caption = caption;
            this.Description = description;
        }

        public SuffixesEnum Id { get; private set; }

        public string Caption { get; private set; }

        public string Description { get; private set; }
    }
    
    public class SuffixCollection : ObservableCollection<Suffixes>
    {        
        /// <summary>
        /// Fills the list with its two fixed entries, Period then TimeRange, using localized
        /// caption and description resources.
        /// </summary>
        public SuffixCollection()
        {
            this.Add(new Suffixes(SuffixesEnum.Period, Properties.Resources.Suffix_Period, Properties.Resources.Suffix_Period_Description));
            this.Add(new Suffixes(SuffixesEnum.TimeRange, Properties.Resources.Suffix_TimeRange, Properties.Resources.Suffix_TimeRange_Description));
        }
    }
}
