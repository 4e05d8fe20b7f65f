/*
 * Saves and restores the state of WPF controls and the data behind Windows Forms grids in a
 * caller-owned dictionary, keyed by the control's Name joined with a suffix for each kind of
 * value. AddToCache records enabled, checked, selected-index, read-only and text values, and
 * RetrieveFromCache reads them back through the Handle methods, each of which applies one value.
 * DumpDataGrid and GetDataGrid do the same for a DataGridView's DataSource, either as the object
 * itself or as an XML string with schema. DumpComboBoxContent and GetComboBoxContent copy a
 * ComboBox's items and selection through a ComboPersistance. Each save and restore pair must use
 * the same cache and controls with the same Name so that the keys match, and controls sharing a
 * Name overwrite each other's entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using BindingSource = System.Windows.Forms.BindingSource;

namespace CommonControls.ControlsCache {
    /// <summary>
    /// Provide a way to persist the state of different WPF controls.
    /// Purely so one can clear and reinitialize 
    /// </summary>
    public class ControlsStateCache {
        /// <summary>
        /// Each of these is appended to a control's Name to build the key for one kind of stored
        /// value; the public ones are shared by AddToCache and RetrieveFromCache.
        /// </summary>
        public static readonly string ISENABLEDKEY;
        public static readonly string ISCHECKEDKEY;
        public static readonly string SELECTEDINDEXKEY;
        public static readonly string TEXTBOXTEXTKEY;
        public static readonly string TEXTBOXISREADONLYKEY;

        /// <summary>
        /// Key suffix for a whole ComboBox's content, used only by DumpComboBoxContent and
        /// GetComboBoxContent.
        /// </summary>
        private static readonly string COMBOCONTENTKEY;

        /// <summary>
        /// Key suffix for a DataGridView's data, used only by DumpDataGrid and GetDataGrid.
        /// </summary>
        private static readonly string DATAGRIDKEY;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddToCache(Dictionary<string, object> cache, FrameworkElement elem) {
            // Leaves IsEnabled out, so RetrieveFromCache restores it only if an earlier call with
            // withcommon stored it under the same name.
            ControlsStateCache.AddToCache(cache, elem, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddToCache(Dictionary<string, object> cache, FrameworkElement elem, bool withcommon) {
            // A null cache or element stores nothing and raises no error.
            if (cache == null || elem == null) {
                return;
            }

            // Dump current status of interest
            String name = elem.Name;
            // Keys are Name plus suffix, so an element with an empty Name shares its keys with
            // every other unnamed element of the same kind.
            String iskeyenab = name + ISENABLEDKEY;
            String ischecked = name + ISCHECKEDKEY;
            String combobox = name + SELECTEDINDEXKEY;
            String textbox = name + TEXTBOXTEXTKEY;
            String textboxread = name + TEXTBOXISREADONLYKEY;

            // IsEnabled exists on every FrameworkElement, so it is stored only on request and
            // independently of the type checks below.
            if (withcommon) {
                // Dictionary.Add throws on an existing key, so each entry is removed first and the
                // latest call always wins.
                if (cache.ContainsKey(iskeyenab)) {
                    cache.Remove(iskeyenab);
                }
                cache.Add(iskeyenab, elem.IsEnabled);
            }

            // For a CheckBox the stored value is a nullable bool, boxed to null when the box is in
            // its indeterminate state.
            if (elem is CheckBox) {
                if (cache.ContainsKey(ischecked)) {
                    cache.Remove(ischecked);
                }
                cache.Add(ischecked, ((CheckBox)elem).IsChecked);
            }

            if (elem is ComboBox) {
                if (cache.ContainsKey(combobox)) {
                    cache.Remove(combobox);
                }
                // SelectedIndex is stored as an int, which is -1 when nothing is selected.
                cache.Add(combobox, ((ComboBox)elem).SelectedIndex);
            }

            // A TextBox gets two entries, the read-only flag and the text, each replaced
            // separately.
            if (elem is TextBox) {
                if (cache.ContainsKey(textboxread)) {
                    cache.Remove(textboxread);
                }
                cache.Add(textboxread, ((TextBox)elem).IsReadOnly);
                if (cache.ContainsKey(textbox)) {
                    cache.Remove(textbox);
                }
                cache.Add(textbox, ((TextBox)elem).Text);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RetrieveFromCache(Dictionary<string, object> cache, FrameworkElement elem) {
            if (cache == null || elem == null) {
                return;
            }

            String name = elem.Name;
            String iskeyenab = name + ISENABLEDKEY;
            String ischecked = name + ISCHECKEDKEY;
            String combobox = name + SELECTEDINDEXKEY;
            String textbox = name + TEXTBOXTEXTKEY;
            String textboxread = name + TEXTBOXISREADONLYKEY;

            // Only entries actually present are applied; for anything missing the control keeps
            // its current value.
            if (cache.ContainsKey(iskeyenab)) {
                ControlsStateCache.HandleControlIsEnabled(cache, iskeyenab, elem);
            }

            if (elem is CheckBox && cache.ContainsKey(ischecked)) {
                ControlsStateCache.HandleCheckBoxIsChecked(cache, ischecked, elem as CheckBox);
            }

            if (elem is ComboBox && cache.ContainsKey(combobox)) {
                ControlsStateCache.HandleComboBoxSelectedIndex(cache, combobox, elem as ComboBox);
            }

            // Each TextBox value is restored on its own, so a cache holding only one of them still
            // applies that one.
            if (elem is TextBox) {
                if (cache.ContainsKey(textboxread)) {
                    ControlsStateCache.HandleTextBoxIsReadonly(cache, textboxread, elem as TextBox);
                }
                if (cache.ContainsKey(textbox)) {
                    ControlsStateCache.HandleTextBoxText(cache, textbox, elem as TextBox);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleControlIsEnabled(Dictionary<string, object> cache, string key, FrameworkElement ctl) {
            if (cache != null && ctl != null) {
                // The value must be a boxed bool; anything else, including null, leaves IsEnabled
                // unchanged, and an exception from the setter is swallowed.
                if (cache.ContainsKey(key) && cache[key] is bool) {
                    try {
                        ctl.IsEnabled = (bool)cache[key];
                    } catch { }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleCheckBoxIsChecked(Dictionary<string, object> cache, string key, CheckBox chk) {
            if (cache != null && chk != null) {
                if (cache.ContainsKey(key)) {
                    try {
                        // The "as bool?" conversion turns null or a non-bool value into null,
                        // which sets the indeterminate state instead of throwing; the catch resets
                        // to unchecked only if the setter itself fails.
                        chk.IsChecked = cache[key] as bool?;
                    } catch {
                        chk.IsChecked = false;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleComboBoxSelectedIndex(Dictionary<string, object> cache, string key, ComboBox cmb) {
            if (cache != null && cmb != null) {
                if (cache.ContainsKey(key)) {
                    try {
                        // The unboxing cast throws for null or any non-int value, for example a
                        // stored string, and the catch then clears the selection with -1.
                        cmb.SelectedIndex = (int)cache[key];
                    } catch {
                        cmb.SelectedIndex = -1;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleTextBoxText(Dictionary<string, object> cache, string key, TextBox txt) {
            if (cache != null && txt != null) {
                if (cache.ContainsKey(key)) {
                    try {
                        // The cast accepts a string or null; any other value throws and the catch
                        // empties the box.
                        txt.Text = (string)cache[key];
                    } catch {
                        txt.Text = string.Empty;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleTextBoxIsReadonly(Dictionary<string, object> cache, string key, TextBox txt) {
            if (cache != null && txt != null) {
                // As with IsEnabled, only a boxed bool is applied and setter failures are
                // swallowed.
                if (cache.ContainsKey(key) && cache[key] is bool) {
                    try {
                        txt.IsReadOnly = (bool)cache[key];
                    } catch { }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DumpDataGrid(Dictionary<string, object> cache, System.Windows.Forms.DataGridView datagrid) {
            // Stores the DataSource object itself rather than an XML copy.
            ControlsStateCache.DumpDataGrid(cache, datagrid, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DumpDataGrid(Dictionary<string, object> cache, System.Windows.Forms.DataGridView datagrid, bool xmlserialize) {
            // Nothing is stored for a grid without a DataSource, and any earlier entry for that
            // grid stays in the cache.
            if (datagrid != null && datagrid.DataSource != null) {
                // Dump current status of interest
                String name = datagrid.Name;
                String sessiondata = name + DATAGRIDKEY;

                // Well, "remove if exist" pattern since Add() would crash
                if (cache.ContainsKey(sessiondata)) {
                    cache.Remove(sessiondata);
                }

                // Store the data in a proper way
                if (xmlserialize) {
                    System.Object data = datagrid.DataSource;
                    // Extract data with data source
                    if (data is BindingSource) {
                        data = (data as BindingSource).DataSource;
                    }
                    // Now, dump data
                    if (data is DataTable) {
                        DataTable dt = data as DataTable;
                        StringBuilder sb = new StringBuilder();
                        StringWriter sw = new StringWriter(sb);
                        // Ensure the table has a name...
                        if (dt.TableName.Length == 0) {
                            // The unnamed table is renamed in place to the cache key, so the live
                            // grid's table keeps this name afterwards.
                            dt.TableName = sessiondata;
                        }
                        // WriteSchema embeds the column definitions so that GetDataGrid can
                        // rebuild typed columns with ReadXml into an empty DataTable.
                        dt.WriteXml(sw, XmlWriteMode.WriteSchema);
                        sw.Flush();
                        sw.Close();
                        cache.Add(sessiondata, sb.ToString());
                        sw = null;
                        sb = null;
                    } else {
                        // Any source that is not a DataTable, directly or inside a BindingSource,
                        // stops here with the DataSource type name as the message, after the old
                        // entry has already been removed.
                        throw new Exception(datagrid.DataSource.GetType().ToString());
                    }
                } else {
                    // Without XML the cache holds a reference to the live source: a DataTable,
                    // direct or unwrapped from a BindingSource, or else the DataSource unchanged;
                    // a BindingSource over anything other than a DataTable stores null, which
                    // GetDataGrid ignores.
                    System.Object data = null;
                    // Extract data with data source
                    if (datagrid.DataSource is BindingSource) {
                        if ((datagrid.DataSource as BindingSource).DataSource is DataTable) {
                            data = (datagrid.DataSource as BindingSource).DataSource as DataTable;
                        }
                    } else if (datagrid.DataSource is DataTable) {
                        data = datagrid.DataSource as DataTable;
                    } else {
                        data = datagrid.DataSource;
                    }
                    cache.Add(sessiondata, data);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataGrid(Dictionary<string, object> cache, System.Windows.Forms.DataGridView datagrid) {
            if (cache != null && datagrid != null) {
                String name = datagrid.Name;
                String sessiondata = name + DATAGRIDKEY;

                if (cache.ContainsKey(sessiondata)) {
                    // A string is taken as XML from the serialized mode of DumpDataGrid; any other
                    // non-null object is bound through a new BindingSource, and a null entry
                    // leaves the grid unchanged.
                    System.Object data = cache[sessiondata];
                    if (data != null) {
                        if (data is string) {
                            try {
                                DataTable dt = new DataTable();
                                System.IO.StringReader stream = new System.IO.StringReader(data.ToString());
                                // ReadXml into a fresh table uses the embedded schema to recreate
                                // the columns; parse errors reach the caller.
                                dt.ReadXml(stream);
                                // Ensure the table has a name...
                                if (dt.TableName.Length == 0) {
                                    dt.TableName = sessiondata;
                                }
                                datagrid.DataSource = dt;
                            } catch { throw; }
                        } else {
                            BindingSource source = new BindingSource();
                            source.DataSource = data;
                            // If the grid is currently bound through a BindingSource, its change
                            // notifications and binding are paused before the new source is
                            // assigned.
                            if (datagrid.DataSource is BindingSource) {
                                (datagrid.DataSource as BindingSource).RaiseListChangedEvents = false;
                                (datagrid.DataSource as BindingSource).SuspendBinding();
                            }
                            datagrid.DataSource = source;
                            // After the assignment DataSource refers to the new BindingSource, so
                            // the calls below act on that new source.
                            if (datagrid.DataSource is BindingSource) {
                                (datagrid.DataSource as BindingSource).RaiseListChangedEvents = true;
                                (datagrid.DataSource as BindingSource).ResumeBinding();
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DumpComboBoxContent<T>(Dictionary<string, object> cache, System.Windows.Controls.ComboBox cmb) {
            if (cache != null && cmb != null) {
                // Dump current status of interest
                String name = cmb.Name;
                String sessiondata = name + COMBOCONTENTKEY;

                // Well, "remove if exist" pattern since Add() would crash
                if (cache.ContainsKey(sessiondata)) {
                    cache.Remove(sessiondata);
                }

                // The items are copied into a fresh ComboPersistance, which is stored by reference
                // along with the selected index; the items themselves are not cloned.
                ControlsStateCache.ComboPersistance<T> persist = new ControlsStateCache.ComboPersistance<T>();
                // The foreach casts each item to T, so an item of another type throws
                // InvalidCastException partway through, after the old entry was removed.
                foreach (T item in cmb.Items) {
                    persist.Items.Add(item);
                }
                persist.SelectedElement = cmb.SelectedIndex;

                cache.Add(sessiondata, persist);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetComboBoxContent<T>(Dictionary<string, object> cache, System.Windows.Controls.ComboBox cmb) {
            if (cache != null && cmb != null) {
                String name = cmb.Name;
                String sessiondata = name + COMBOCONTENTKEY;

                // The type test requires the same T that was used when dumping; an entry stored
                // with another type argument is ignored and the ComboBox keeps its items.
                if (cache.ContainsKey(sessiondata) && cache[sessiondata] is ControlsStateCache.ComboPersistance<T>) {
                    ControlsStateCache.ComboPersistance<T> persist = cache[sessiondata] as ControlsStateCache.ComboPersistance<T>;
                    if (persist != null) {
                        // Clearing first leaves the box with exactly the cached list; this needs a
                        // ComboBox that does not use ItemsSource, since WPF then rejects direct
                        // changes to Items.
                        cmb.Items.Clear();
                        foreach (T item in persist.Items) {
                            cmb.Items.Add(item);
                        }
                        // The selection is applied after the items are back, so the stored index
                        // points into the restored list.
                        cmb.SelectedIndex = persist.SelectedElement;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the item list and selected index captured by DumpComboBoxContent and read back by
        /// GetComboBoxContent.
        /// </summary>
        [Serializable()]
        public class ComboPersistance<T> {
            private List<T> items;

            private int selectedElement;

            /// <summary>
            /// Has only a getter, so callers add to the returned list rather than replace it.
            /// </summary>
            public List<T> Items {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return items;
                }
            }

            /// <summary>
            /// Follows ComboBox.SelectedIndex, where -1 means no selection.
            /// </summary>
            public int SelectedElement {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return selectedElement;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    selectedElement = value;
                }
            }
        }
    }
}
