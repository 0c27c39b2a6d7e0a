/*
 * A composite condition node that owns a SubConditions collection and keeps each child's Parent
 * link correct. It does this by handling the collection's change events: items added get Parent
 * set to this node, and items removed get it set to null. Setting Operator also rewrites
 * Expression to the operator's text. Conditions exposes the same collection through the
 * non-generic IList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TeltaTro.Types;

namespace TeltaTro.Controls.ViewModels
{
    public class Condition : ConditionBase
    {
        public Condition()
        {
            SubConditions = new ObservableCollectionEx<ConditionBase>();
            // The handler is attached in the constructor, before any child can be added, so every
            // child added later gets its Parent set.
            SubConditions.CollectionChanged += SubConditions_CollectionChanged;
        }

        private void SubConditions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // For a replacement both lists are present, so the new item is attached first and the
            // old one detached afterwards.
            if (e?.NewItems != null)
            {
                foreach (object i in e.NewItems)
                {
                    // Entries that are not ConditionBase are skipped and keep no parent link.
                    if (i is ConditionBase)
                    {
                        (i as ConditionBase).Parent = this;
                    }
                }
            }
            if (e?.OldItems != null)
            {
                foreach (object i in e.OldItems)
                {
                    if (i is ConditionBase)
                    {
                        (i as ConditionBase).Parent = null;
                    }
                }
            }
        }

        private Operator _operator;
        public Operator Operator
        {
            get { return _operator; }
            set
            {
                _operator = value;
                // Expression goes through the base setter, which notifies only when the text
                // changes; the Operator notification is raised on every assignment, even for the
                // same value.
                Expression = value.ToString();
                OnPropertyChanged("Operator");

            }
        }

        public ObservableCollectionEx<ConditionBase> SubConditions { get; }

        /// <summary>
        /// Returns the same collection instance, so edits made through this IList also fire the
        /// parent-tracking handler.
        /// </summary>
        public IList Conditions { get { return SubConditions; } }

        public override Uri ImageSource
        {
            get { return null; }
        }
    }
}
