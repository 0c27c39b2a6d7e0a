/*
 * Keeps a list of table view models in step with the catalog and turns those tables and their
 * columns into autocomplete entries. SetupModel builds the first list from the catalog's tables at
 * that moment. After that, catalog collection-change events add and remove entries, but only while
 * GetCurrentMbProgramHandle returns zero. Requests for any other entry group are passed on to the
 * base editor model.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using TeltaTro.Controls.Controls;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using GartaTix;
using TeltaTro.Controls.Controls.SyntaxEditorControl;

namespace TeltaTro.Controls.ViewModels
{
    class MapBasicControlModel : IntellisenseEditorModelBase
    {
        public MapBasicControlModel(ITeltaTroApplication application, ICatalog catalog) : base(application, catalog)
        {
        }

        protected override void OnCatalogTableCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //only process for table add/remove when not in MB mode
            if (TeltaTro.Application.MICore.Instance.CoreController.GetCurrentMbProgramHandle() == System.UIntPtr.Zero)
            {
                // An empty catalog clears the list first, so entries left over from earlier go
                // away even when the event carries no old items.
                if (!Catalog.Tables.Any())
                {
                    Tables.Clear();
                }
                if (e.NewItems != null)
                {
                    foreach (ITable table in e.NewItems)
                    {
                        // New tables are appended at the end of the list; the event's starting
                        // index is not used.
                        var tableData = new TableDataContext(table);
                        Tables.Add(tableData);
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (ITable oldItem in e.OldItems)
                    {
                        ITable table = oldItem;
                        // Old items are matched by alias, ignoring case. Only the first match is
                        // removed, and an alias with no entry is skipped.
                        TableDataContext tObj = Tables.FirstOrDefault(x => string.Compare(x.Table.Alias, table.Alias, System.StringComparison.OrdinalIgnoreCase) == 0);
                        if (tObj != null)
                        {
                            Tables.Remove(tObj);
                        }
                    }
                }
            }
        }

        protected override void SetupModel()
        {
            // Builds a new collection from the catalog's current tables; later changes arrive
            // through OnCatalogTableCollectionChanged.
            Tables = new ObservableCollectionEx<TableDataContext>(Catalog.Tables.Select
                (
                    x => new TableDataContext(x)
                    )
                );
        }

        public override void AddGenericIntellisenseItems(IntellisenseItemGroup itemType, ICollection<AutoCompleteItem> listToUpdate, int token, ScriptType scriptType = ScriptType.Normal, string[] defineFilters = null)
        {
            if (itemType == IntellisenseItemGroup.AllTables)
            {
                if (Tables != null)
                {
                    // The SortedList orders entries by DisplayName using the default comparer.
                    // Display texts must be distinct, because SortedList.Add throws
                    // ArgumentException on a repeated key.
                    var tempSortedList = new System.Collections.SortedList(Tables.Count);
                    foreach (var table in Tables)
                    {
                        // Example: table alias Parcels with query alias P gives Parcels as "P" for
                        // both the display name and the template; a blank or whitespace query
                        // alias gives just Parcels.
                        var item = new AutoCompleteItem()
                        {
                            DisplayName = string.IsNullOrWhiteSpace(table.QueryAlias) ? table.TableAlias : table.TableAlias + " as \"" + table.QueryAlias + "\"",
                            Template = string.IsNullOrWhiteSpace(table.QueryAlias) ? table.TableAlias : table.TableAlias + " as \"" + table.QueryAlias + "\"",
                            CursorPosition = 0,
                            Description = table.Description,
                            Token = token,
                            TokenColor = GetSyntaxColor(itemType)
                        };
                        tempSortedList.Add(item.DisplayName, item);
                    }

                    // Only the sorted values are copied into the caller's list, keeping the
                    // SortedList's key order.
                    listToUpdate.AddRange(tempSortedList.Values.Cast<AutoCompleteItem>());
                }
            }
            else if (itemType == IntellisenseItemGroup.AllTableColumns)
            {
                if (Tables != null)
                {
                    foreach (var table in Tables)
                    {
                        // Columns are added in table order and then column order, without sorting.
                        // An alias shared by two tables appears twice.
                        foreach (var col in table.Columns)
                        {
                            // The description joins the column's name, type, width and indexed
                            // flag, as in "NAME Type:... Width:... Indexed:...".
                            var item = new AutoCompleteItem()
                            {
                                DisplayName = col.Alias,
                                Template = col.Alias,
                                CursorPosition = 0,
                                Description = string.Format("{0} Type:{1} Width:{2} Indexed:{3}",
                                col.Column.Name,
                                col.Column.Type,
                                col.Column.Width,
                                col.Column.Indexed),
                                Token = token,
                                TokenColor = GetSyntaxColor(itemType)
                            };
                            listToUpdate.Add(item);
                        }
                    }
                }
            }
            else
            {
                // Every group other than tables and table columns is handled by the base class,
                // with scriptType and defineFilters passed through unchanged.
                base.AddGenericIntellisenseItems(itemType, listToUpdate, token, scriptType, defineFilters);
            }
        }
    }
}
