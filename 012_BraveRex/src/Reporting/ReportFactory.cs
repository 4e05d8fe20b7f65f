/*
 * Keeps the ordered list of named blocks of a calculation note, treating the first and last
 * entries as header and footer, and keeps the sections tagged with those names in the page's full
 * and simple FlowDocuments in step while PreviewModeIsPartial is set. Selecting a block, by name
 * or by clicking its section, restyles the sections in both documents, scrolls the shown one to it
 * and raises change notifications for the bound name list and the move and remove states. Adding,
 * renaming, moving and removing blocks all locate blocks by name, and blocks taken out by the
 * removal methods are kept in a separate list. SaveNotes writes a length-prefixed stream holding
 * the section list followed by full and simple XAML packages, LoadPreviewSection reads RTF into a
 * new tagged section, and rendering and export are virtual hooks with empty bodies here.
 * CalcNotePage must be set before any of this reaches the documents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using BraveRex.Data.Personalization;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace BraveRex.Reporting
{
    public partial class ReportFactory : BraveRex.Data.BaseData, IEnumerable<StringReplacer>
    {
        #region Переменные и свойства

        /// <summary>
        /// Engine kinds a factory can be built for; TypeRep holds the one passed to the
        /// constructor, and IsTextSharp and IsMigraDoc only compare against it.
        /// </summary>
        public enum eTypeOfReport
        {
            torNone,
            torTextSharp,
            torMigraDoc
        }

        /// <summary>
        /// Header and Footer are the raw tag names of the two edge sections. LocalizedToSectionName
        /// and SectionNameToLocalized map them to and from the resource texts shown to the user,
        /// and InsertReplacerBeforeFooter checks the last block against Footer to keep new blocks
        /// above it.
        /// </summary>
        public static readonly string HeaderSectionName = "Header";
        public static readonly string FooterSectionName = "Footer";
        public static readonly string FullDocName = "FullDoc";
        public static readonly string SimpleDocName = "SimpleDoc";
        public static readonly string LogoName = "Logo";

        /// <summary>
        /// When set, LoadPreviewSection hands loaded documents to Preview for sub- and superscript
        /// parsing instead of to CalcNotePage.
        /// </summary>
        protected bool mIsPreviewPageMode;
        protected StringReplacer mPreviewReplacer;
        protected bool isArialInitialized;

        /// <summary>
        /// Список блоков
        /// </summary>
        protected ObservableCollection<StringReplacer> mReplacers;
        protected StringReplacer curReplacer;

        /// <summary>
        /// Удаленные блоки
        /// </summary>
        protected List<StringReplacer> mRemovedReplacers;

        /// <summary>
        /// Имя текущего блока
        /// </summary>
        protected string mCurrentBlock;
        /// <summary>
        /// Read by LoadPreviewSection: when set and the loaded RTF has more than one block, its
        /// paragraphs are dropped and only the other blocks, such as tables, reach the section.
        /// </summary>
        protected bool isHeaderOrFooter;

        public eTypeOfReport TypeRep
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// The engine's factory names its engine; the block lists start empty.
        /// </summary>
        protected ReportFactory(eTypeOfReport type)
        {
            // Hooking CollectionChanged makes every add, remove, replace, move or clear on the
            // block list raise BlockNames, so bound name lists refresh without each caller doing
            // it.
            TypeRep = type;
            mReplacers = new ObservableCollection<StringReplacer>();
            mReplacers.CollectionChanged += ReplacersChanged;
            mRemovedReplacers = new List<StringReplacer>();
            // Images is static, so the first factory built creates the store and every later
            // instance, of either engine, shares that same store.
            if (Images == null)
                Images = new ImageStore();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsTextSharp()
        {
            return TypeRep == eTypeOfReport.torTextSharp;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsMigraDoc()
        {
            return TypeRep == eTypeOfReport.torMigraDoc;
        }

        /// <summary>
        /// Событие перехода к следующему (или изменению текущего) блоку
        /// </summary>
        public event EventChangeCurrentBlock CurrentBlockChanged;

        /// <summary>
        /// Отчет калькуляционного примечания
        /// </summary>
        public CalculationNotePage CalcNotePage
        {
            // Most members here reach through this page: its FullDoc and SimpleDoc, richTextBox1,
            // its two radio buttons and its style resources. It must be set before any block
            // operation that touches the documents, or those calls throw on the null page.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Предварительный просмотр в калькуляционном примечании
        /// </summary>
        public IPreview Preview
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        public PreviewPage PreviewPage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Preview is typed as IPreview, so this cast gives null when it holds some other
                // implementation; the setter stores any PreviewPage straight into Preview.
                return (Preview as PreviewPage);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Preview = value;
            }
        }

        /// <summary>
        /// Хранилище картинок
        /// </summary>
        public static ImageStore Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Находятся ли все секции в режиме полного просмотра
        /// </summary>
        public bool PreviewModeIsPartial 
        {
            // Checked before document edits throughout this class: renaming, removing, moving and
            // clicking sections touch the FullDoc and SimpleDoc sections only when it is true, and
            // RemoveAllReplacers clears the documents only then.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Свойство для хранения пути к временному сгенерированному файлу формата PDF 
        /// </summary>
        public string PathToPDF 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Свойство для хранения пути к временному сгенерированному файлу формата RTF 
        /// </summary>
        public string PathToRTF 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Были ли изменения в персонализации
        /// </summary>
        public bool IsPersonalisationChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Forwards to the personalization data; with none attached the getter reports
                // false and the setter does nothing.
                if (Personalization != null)
                {
                    return Personalization.IsChanged;
                }

                return false;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (Personalization != null)
                {
                    Personalization.IsChanged = value;
                }
            }
        }

        /// <summary>
        /// Персонализация ведомости
        /// </summary>
        public PersonalizationData Personalization 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Путь к системной папке со шрифтами
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetFontFolderPath()
        {
            // The builder is created with room for 255 characters and the shell call writes the
            // fonts folder path into it; its return value is not checked, so whatever the builder
            // holds afterwards is returned as the result.
            const int BufferLength = 255;

            const int CSIDL_FONTS = 0x0014;

            StringBuilder sb;
            sb = new StringBuilder(BufferLength);
            SHGetSpecialFolderPath(IntPtr.Zero, sb, CSIDL_FONTS, 0);

            return sb.ToString();
        }

        /// <summary>
        /// Windows shell entry point; the StringBuilder is marshalled as an output text buffer
        /// whose capacity bounds the path written into it.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern int SHGetSpecialFolderPath(
            IntPtr hwndOwner,
            StringBuilder lpszPath,
            int nFolder,
            int fCreate);
        #endregion

        #region Переключение по секциям

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReplacersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs on every change to mReplacers, so any binding to BlockNames rebuilds its
            // localized list from the current order.
            OnPropertyChanged("BlockNames");
        }

        /// <summary>
        /// Создание отчёта движком MigraDoc
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ReportFactory CreateMigraDocReport()
        {
            // Returns the concrete factory from the rMigraDoc namespace through the base type, so
            // callers work only with the members declared here and whatever that type overrides.
            return (new rMigraDoc.ReportFactory());
        }
        #endregion

        #region Переменные

        [Serializable]
        public partial class SectionInfo
        {
            #region Переменные и свойства

            /// <summary>
            /// SectionInfo records one saved section: its tag name and the Tag strings of the
            /// images inside it, as gathered by SaveNotes. It is Serializable because SaveNotes
            /// writes a collection of them with BinaryFormatter, which stores these private fields.
            /// </summary>
            private string name;
            private ObservableCollection<string> images;

            public string Name 
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {return name;}
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {name = value;}
            }

            public ObservableCollection<string> Images 
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {return images;}
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                protected set {images = value;}
            }
            #endregion

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SectionInfo()
            {
                // The parameterless constructor always creates an empty image list and the named
                // one chains to it, so Images is never null after construction.
                Images = new ObservableCollection<string>();
            }

            public SectionInfo(string name)
                : this()
            {
                Name = name;
            }
        }

        /// <summary>
        /// Binds only the types SaveNotes writes for the section list (the sections, their image
        /// names and the collections they sit in), so notes whose list names any other type throw
        /// instead of building it. Names are resolved first, so notes of other versions still bind.
        /// </summary>
        public sealed class SectionInfoBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Exact closed types are compared, so a list of another element type or an open
            /// generic definition is refused. Both item types that occur in a saved list,
            /// SectionInfo and string, are covered in their ObservableCollection and List forms
            /// together with each collection's monitor type.
            /// </summary>
            private static readonly Type[] allowedTypes =
            {
                typeof(SectionInfo), typeof(ObservableCollection<SectionInfo>), typeof(List<SectionInfo>), Monitor(typeof(SectionInfo)),
                typeof(ObservableCollection<string>), typeof(List<string>), Monitor(typeof(string)),
            };

            // An ObservableCollection is stored with its private reentrancy monitor.
            private static Type Monitor(Type item)
            {
                // Builds the closed SimpleMonitor type for the given item by reflection, because
                // that nested type is not public and cannot be named with typeof.
                return typeof(ObservableCollection<>).GetNestedType("SimpleMonitor", System.Reflection.BindingFlags.NonPublic).MakeGenericType(item);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The stream's type and assembly names are joined into an assembly-qualified name
                // and resolved; a name that cannot be resolved gives null, which is not in the
                // list, so it throws as well.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(allowedTypes, type) < 0)
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed in the notes' section list: " + typeName);
                return type;
            }
        }

        /// <summary>
        /// Количество строк в блоке по умолчанию (если в вызывающей функции ничего не задали)
        /// </summary>
        private const int defLinesInBlock = 20;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IEnumerator<StringReplacer> GetEnumerator()
        {
            // Yields the blocks in list order; the list must not change while a caller is still
            // enumerating, since the ObservableCollection enumerator then throws.
            foreach (StringReplacer replacer in mReplacers)
            {
                yield return (replacer);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (GetEnumerator());
        }

        #region IList<StringReplacer> Members

        /// <summary>
        /// Индексная сторона
        /// </summary>
        public StringReplacer this[int i]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Position access has no bounds check of its own, so an index outside 0 to Count-1
                // throws from the collection. The setter replaces in place and does not check
                // whether the new block's name is already used at another position.
                return (mReplacers[i]);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                mReplacers[i] = value;
            }
        }

        /// <summary>
        /// Доступ по имени
        /// </summary>
        public StringReplacer this[string name]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                StringReplacer result = null;

                // Linear search that returns the first block whose Name equals the argument, or
                // null when none does; the comparison is ordinal and case-sensitive.
                for (int i = 0; i < mReplacers.Count; i++)
                {
                    if (mReplacers[i].Name == name)
                    {
                        result = mReplacers[i];
                        break;
                    }
                }
                return (result);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                StringReplacer rep = null;

                // The setter never replaces an existing block, and a value whose own Name differs
                // from the index is ignored, so this["A"] = a block named B adds nothing. A null
                // value throws when its Name is read.
                for (int i = 0; i < mReplacers.Count; i++)
                {
                    if (mReplacers[i].Name == name)
                    {
                        rep = mReplacers[i];
                        break;
                    }
                }

                // блок добавляется только если блока с таким именем ещё нет
                if ((rep == null) && (value.Name == name))
                {
                    mReplacers.Add(value);
                }
            }
        }

        public SolidColorBrush BackgroundColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        public SolidColorBrush HighlightColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Переключает определенный блок
        /// </summary>
        /// <param name="name">Имя секции</param>
        /// <returns>успешен ли был переход</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetCurrentBlock(string name)
        {
            // Style keys looked up in CalcNotePage.Resources; a missing key yields a null style,
            // which clears the section's styling instead of highlighting it.
            const string StyleCurrentSectionKey = "styleCurrentSection";
            const string StyleSectionKey = "styleSection";

            bool result = false;

            string oldBlock = CurrentBlockName;

            // блок уже является текущим
            if (oldBlock != null && oldBlock == name)
            {
                // This is the only path that returns false; every other path returns true,
                // including switching to null to clear the selection.
                return (result);
            }

            // переключаем стили секций в полном (0) и простом (1) документе
            for (int i = 0; i < 2; i++)
            {
                FlowDocument doc;
                if (i == 0)
                {
                    doc = CalcNotePage.FullDoc;
                }
                else
                {
                    doc = CalcNotePage.SimpleDoc;
                }

                // Both documents are restyled so the highlight is right whichever one is shown,
                // and both must already exist, since a null FullDoc or SimpleDoc throws here.
                // Sections whose Tag matches neither the new nor the old name keep their style.
                Section[] sections = FlowDocumentExtentions.Sections(doc.Blocks);
                foreach (Section section in sections)
                {
                    // Tag holds the block name as a string; a Tag of another type throws on this
                    // cast.
                    string str = (string)section.Tag;
                    if (name != null && str == name)
                    {
                        Style style = CalcNotePage.Resources[StyleCurrentSectionKey] as Style;
                        section.Style = style;
                    }
                    else if (oldBlock != null && str == oldBlock)
                    {
                        Style style = CalcNotePage.Resources[StyleSectionKey] as Style;
                        section.Style = style;
                    }
                }
            }

            // The new name is stored before the event fires, so handlers reading CurrentBlockName
            // already see it; handlers receive the old and new raw names, either of which can be
            // null.
            mCurrentBlock = name;
            result = true;

            if (CurrentBlockChanged != null)
            {
                CurrentBlockChanged(oldBlock, name);
            }

            // Scrolling acts on the document shown in the rich text box; the four notifications
            // then refresh the selector and the move and remove states, which all depend on the
            // new position.
            ScrollToBlock(name);

            OnPropertyChanged("CurrentBlock");
            OnPropertyChanged("IsMovableUp");
            OnPropertyChanged("IsMovableDown");
            OnPropertyChanged("IsRemovable");

            return (result);
        }

        /// <summary>
        /// Текущее имя секции
        /// </summary>
        public string CurrentBlockName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Raw section name such as Header; CurrentBlock gives the localized form of the
                // same value.
                return (mCurrentBlock);
            }
        }

        /// <summary>
        /// Список имен секций
        /// </summary>
        /// <returns>Возвращает список имен секций</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObservableCollection<string> GetBlocksNameList()
        {
            ObservableCollection<string> result = new ObservableCollection<string>();

            // Names are copied in list order into a new collection, so callers can change it, as
            // BlockNames does, without touching the blocks themselves.
            int cnt = mReplacers.Count;
            for (int i = 0; i < cnt; ++i)
            {
                result.Add(mReplacers[i].Name);
            }

            return result;
        }

        /// <summary>
        /// Прокрутка до блока
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ScrollToCurrentBlock()
        {
            ScrollToBlock(CurrentBlockName);
        }

        /// <summary>
        /// Прокрутка до указанного блока
        /// </summary>
        /// <param name="name">Имя блока</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ScrollToBlock(string name)
        {
            // A null name, meaning no current block, leaves the view where it is.
            if (name == null)
            {
                return;
            }
            // Searches the document currently shown in richTextBox1, which is one of the full and
            // simple documents; the first section tagged with the name wins, and an unknown name
            // leaves the view unchanged.
            FlowDocument document = CalcNotePage.richTextBox1.Document;
            Section[] sections = FlowDocumentExtentions.Sections(document.Blocks);
            int cnt = sections.Length;
            for (int i = 0; i < cnt; ++i)
            {
                if ((string)sections[i].Tag == name)
                {
                    var pointer = sections[i].ContentStart;
                    // The character rectangle is measured within the box's visible area, so adding
                    // the current VerticalOffset turns its top into an absolute offset; scrolling
                    // there brings the section's start to the top of the view. Focus is given
                    // first so the caret placed at the section start is shown.
                    Rect rect = pointer.GetCharacterRect(LogicalDirection.Forward);
                    CalcNotePage.richTextBox1.Focus();
                    CalcNotePage.richTextBox1.CaretPosition = pointer;
                    var height = (rect.Top + CalcNotePage.richTextBox1.VerticalOffset);
                    CalcNotePage.richTextBox1.ScrollToVerticalOffset(height);
                    return;
                }
            }
        }

        /// <summary>
        /// Обновление имени блока
        /// </summary>
        /// <param name="from">Старое имя</param>
        /// <param name="to">Новое имя</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RenameBlock(string from, string to)
        {
            // A null on either side does nothing at all, not even a notification.
            if ((from == null) || (to == null))
            {
                return;
            }

            // если блок с новым именем уже есть - удаляем его
            if (this[to] != null)
            {
                RemoveReplacer(to);
            }

            // The target name was cleared just above through RemoveReplacer, which also drops its
            // sections in partial mode and, if it was current, selects the block after it. OldName
            // keeps the previous name on the renamed block.
            StringReplacer rep;
            rep = this[from];
            if (rep != null)
            {
                rep.OldName = from;
                rep.Name = to;
            }

            // в частичном режиме меняем имена секций в документах
            if (PreviewModeIsPartial)
            {
                // Sections are retagged only in partial mode; otherwise the documents keep the old
                // tag.
                Section section;
                if (FlowDocumentExtentions.ContainSection(CalcNotePage.FullDoc.Blocks, from, out section))
                {
                    section.Tag = to;
                }

                if (FlowDocumentExtentions.ContainSection(CalcNotePage.SimpleDoc.Blocks, from, out section))
                {
                    section.Tag = to;
                }
            }

            // если переименован текущий блок - то переключим на новое имя
            if (mCurrentBlock != null && mCurrentBlock == from)
            {
                // Runs after retagging, so SetCurrentBlock finds the section under its new name
                // and highlights it; its old name is passed on as the previous block.
                SetCurrentBlock(to);
            }

            // Renaming changes no list membership, so CollectionChanged does not fire and the
            // names list is refreshed here explicitly.
            OnPropertyChanged("BlockNames");
        }

        /// <summary>
        /// Добавление привязанного блока
        /// </summary>
        /// <param name="replacer">Блок</param>
        /// <returns>true если добавление успешно и false в противном случае</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GenerateBlock(StringReplacer replacer)
        {
            string from;
            string to;

            if (replacer == null)
            {
                return (false);
            }

            // Creates the full and simple documents on demand when either is missing, since the
            // rename and insert below may touch them.
            if (CalcNotePage.FullDoc == null || CalcNotePage.SimpleDoc == null)
            {
                CalcNotePage.CheckFullSimpleMode();
            }

            to = replacer.Name;
            from = replacer.OldName;

            // A block without a name cannot be placed, because positions and sections are all
            // keyed by name.
            if (to == null)
            {
                return (false);
            }

            // блок был переименован
            if (from != null && from != to)
            {
                // When OldName differs, the entry under the old name is renamed first, so the
                // insert below finds it and keeps its place instead of adding a second block.
                // Example: OldName A and Name B rename the listed A to B, then
                // InsertReplacerBeforeFooter puts this block at that same position.
                RenameBlock(from, to);
            }

            // добавляем блок в документ
            InsertReplacerBeforeFooter(replacer);
            // The base GeneratePreviewDocument is empty, so rebuilding the preview comes only from
            // an override.
            GeneratePreviewDocument();

            return (true);
        }

        /// <summary>
        /// Удаление привязанного блока
        /// </summary>
        /// <param name="name">Имя блока</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveBlock(string name)
        {
            RemoveReplacer(name);
        }

        /// <summary>
        /// Имена всех секций
        /// </summary>
        public ObservableCollection<string> BlockNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Example: blocks Header, Intro, Footer give the resource Header text, Intro and
                // the resource Footer text. The swap is by position alone, whatever names the
                // first and last blocks hold, and a list of one block keeps its raw name.
                ObservableCollection<string> list = GetBlocksNameList();
                // первый и последний всегда колонтитулы, поэтому
                // заменим их имена на стандартное имя :)
                if( list.Count > 1 )
                {
                    list[0] = BraveRex.Properties.Resources.Header;
                    list[list.Count - 1] = BraveRex.Properties.Resources.Footer;
                }

                return (list);
            }
        }

        /// <summary>
        /// Текущий блок
        /// </summary>
        public string CurrentBlock 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Maps the raw current name to display text, so Header and Footer show as resource
                // strings and other names pass through; the setter maps back before selecting.
                return (SectionNameToLocalized(this.CurrentBlockName));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                SetCurrentBlock(LocalizedToSectionName(value));
            }
        }
        #endregion

        #region Создание имени документа

        /// <summary>
        /// Преобразует локализованное имя в имя секции (по возможности)
        /// для колонтитулов использует имя секции колонтитула
        /// для остальных возвращает то, что пришло
        /// </summary>
        /// <param name="sectionName">Локализованное имя</param>
        /// <returns>Имя секции</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string LocalizedToSectionName(string sectionName)
        {
            string result;

            // Example: the resource Header text becomes Header, while Intro comes back unchanged.
            // Only the strings are compared, so a block named exactly like a resource text would
            // be mapped as well.
            if (sectionName == BraveRex.Properties.Resources.Header)
            {
                result = HeaderSectionName;
            }
            else if (sectionName == BraveRex.Properties.Resources.Footer)
            {
                result = FooterSectionName;
            }
            else
            {
                result = sectionName;
            }

            return (result);
        }

        /// <summary>
        /// Преобразует имя секции в локализованное имя (по возможности)
        /// для колонтитулов использует локализованное Имя
        /// для остальных возвращает то, что пришло
        /// </summary>
        /// <param name="sectionName">Имя, которое нужно локализовать</param>
        /// <returns>Локализованное имя</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SectionNameToLocalized (string sectionName)
        {
            string result;

            // Inverse of LocalizedToSectionName; null passes through unchanged, as it does for
            // CurrentBlock when nothing is selected.
            if (sectionName == HeaderSectionName)
            {
                result = BraveRex.Properties.Resources.Header;
            }
            else if (sectionName == FooterSectionName)
            {
                result = BraveRex.Properties.Resources.Footer;
            }
            else
            {
                result = sectionName;
            }

            return (result);
        }
        #endregion

        /// <summary>
        /// Возможно ли в принципе сдвинуть текущий блок вверх
        /// </summary>
        public bool IsMovableUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Positions 0 and Count-1 hold header and footer, so a block can move up only from
                // position 2 through Count-2. Example with Count 5: ids 2 and 3 qualify, while a
                // name not found gives -1 and false.
                int id = GetPosByName(mCurrentBlock);

                return ((id > 1) && (id < (Count - 1)));
            }
        }

        /// <summary>
        /// Возможно ли в принципе сдвинуть текущий блок вниз
        /// </summary>
        public bool IsMovableDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // A block can move down from position 1 through Count-3, so it never passes the
                // footer. Example with Count 5: ids 1 and 2 qualify.
                int id = GetPosByName(mCurrentBlock);

                return (id > 0) && (id < (Count - 2));
            }
        }

        /// <summary>
        /// Возможно ли в принципе удалить текущий блок
        /// </summary>
        public bool IsRemovable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Only blocks strictly between header and footer can be removed: with Count 5 that
                // is ids 1 to 3. A missing name gives -1 and false.
                int id = GetPosByName(mCurrentBlock);

                return (id < (Count - 1) && (id > 0));
            }
        }

        /// <summary>
        /// Добавление блока в список
        /// </summary>
        /// <param name="replacer">блок</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddReplacer(StringReplacer replacer)
        {
            // Null is ignored. A block whose name is already listed replaces the old one at the
            // same position, which raises a Replace change; otherwise it is appended at the very
            // end, after any footer.
            if (replacer == null)
            {
                return;
            }

            bool isContained = false;
            for (int i = 0; i < mReplacers.Count; i++)
            {
                if (mReplacers[i].Name == replacer.Name)
                {
                    mReplacers[i] = replacer;
                    isContained = true;
                    return;
                }
            }

            if (isContained == false)
            {
                mReplacers.Add(replacer);
            }

        }

        /// <summary>
        /// Возвращает количество блоков в примечании
        /// </summary>
        public int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Counts every block, including the header and footer ones.
                int result = mReplacers.Count;
                return (result);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Contains(string name, out StringReplacer rep)
        {
            // Same first-match search as the name indexer, also handing back the block; rep is
            // null whenever the result is false.
            bool result = false;
            rep = null;
            for (int i = 0; i < mReplacers.Count; i++)
            {
                if (mReplacers[i].Name == name)
                {
                    rep = mReplacers[i];
                    break;
                }
            }

            if (rep != null)
            {
                result = true;
            }

            return (result);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Contains(string name)
        {
            bool result = false;

            // Names are compared with ordinal string equality, so names differing only in case
            // count as different blocks.
            for (int i = 0; i < mReplacers.Count; i++)
            {
                if (mReplacers[i].Name == name)
                {
                    result = true;
                    break;
                }
            }

            return (result);
        }

        /// <summary>
        /// Удаление блока из списка
        /// </summary>
        /// <param name="name">Имя удалаемого блока</param>
        /// <returns>Успешно ли был удален блок</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveReplacer(string name)
        {
            string previousBlock = null;

            StringReplacer replacer = null;
            // Only the first block with the name is removed and moved to mRemovedReplacers. The
            // current name is read before removal so it can be compared with the removed one.
            for (int pos = 0; pos < mReplacers.Count; pos++)
            {
                if (mReplacers[pos].Name == name)
                {
                    string currentBlock = CurrentBlockName;
                    replacer = mReplacers[pos];
                    mReplacers.RemoveAt(pos);
                    mRemovedReplacers.Add(replacer);

                    // если удален текущий блок - текущим становится следующий за ним
                    if (currentBlock != null && currentBlock == name && pos < mReplacers.Count)
                    {
                        // After RemoveAt the following block has shifted into pos, so
                        // mReplacers[pos] is the next one. Example: with Header, A, B, Footer and
                        // A current, removing A leaves B at 1 and B becomes current.
                        previousBlock = mReplacers[pos].Name;
                    }
                    else
                    {
                        // Removing some other block carries the current name forward, and
                        // SetCurrentBlock returns early for a name that is already current.
                        previousBlock = currentBlock;
                    }
                    break;
                }
            }

            // удаление секций
            if (PreviewModeIsPartial && replacer != null)
            {
                // Sections go only when a block was actually removed and the preview is partial;
                // both documents are updated so they stay in step with the list.
                FlowDocumentExtentions.RemoveSection(CalcNotePage.FullDoc.Blocks, name);
                FlowDocumentExtentions.RemoveSection(CalcNotePage.SimpleDoc.Blocks, name);
            }

            if (previousBlock != null)
            {
                // Assigning through CurrentBlock passes the name through LocalizedToSectionName
                // before SetCurrentBlock; it comes after the sections are removed, so highlighting
                // and scrolling act on the documents as they now are.
                CurrentBlock = previousBlock;
            }

            return (replacer != null);
        }

        /// <summary>
        /// Удаление блока из списка
        /// </summary>
        /// <param name="pos">Позиция удаляемого блока</param>
        /// <returns>Успешно ли был удален блок</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveReplacer(int pos)
        {
            string previousBlock;

            StringReplacer replacer = null;
            // Out-of-range positions, including -1 from GetPosByName, remove nothing and return
            // false.
            if (pos > -1 && pos < mReplacers.Count)
            {
                previousBlock = CurrentBlockName;
                replacer = mReplacers[pos];
                mReplacers.RemoveAt(pos);
                mRemovedReplacers.Add(replacer);
                // Unlike the name overload, removing the current block here clears the selection
                // instead of moving it on, so replacing the current block through
                // InsertReplacerBeforeFooter leaves no block selected.
                if (previousBlock != null && previousBlock == replacer.Name)
                {
                    SetCurrentBlock(null);
                }
            }

            // удаление секций
            if (PreviewModeIsPartial && replacer != null)
            {
                FlowDocumentExtentions.RemoveSection(CalcNotePage.FullDoc.Blocks, replacer.Name);
                FlowDocumentExtentions.RemoveSection(CalcNotePage.SimpleDoc.Blocks, replacer.Name);
            }

            return (replacer != null);
        }

        /// <summary>
        /// Удаление всех блоков
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveAllReplacers()
        {
            // очищаем список шаблонов
            mReplacers.Clear();
            // Clearing fires a Reset change, so BlockNames refreshes; the record of removed blocks
            // is emptied along with the list.
            mRemovedReplacers.Clear();

            // Outside partial mode the documents are not touched.
            if (!PreviewModeIsPartial)
            {
                return;
            }

            // очистка документов
            CalcNotePage.FullDoc.Blocks.Clear();
            CalcNotePage.SimpleDoc.Blocks.Clear();
        }

        /// <summary>
        /// Получения номера блока по имени
        /// </summary>
        /// <param name="name">Имя блока</param>
        /// <returns>Номер блока, если не найден, то -1</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetPosByName(string name)
        {
            int result = -1;

            int count = 0;
            // Stops at the first match, so with duplicate names the lowest position is returned;
            // -1 means not found.
            while (count < mReplacers.Count && (result == -1))
            {
                if (mReplacers[count].Name == name)
                {
                    result = count;
                }
                else
                {
                    count++;
                }
            }

            return (result);
        }

        /// <summary>
        /// Смещение блока вверх
        /// </summary>
        /// <param name="name">Имя смещаемого блока</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MoveReplacerUp(string name)
        {
            string currBlock;
            int currPos;
            StringReplacer rep;

            // The move goes through RemoveReplacerWithoutSection and InsertReplacer, so the block
            // is not recorded in mRemovedReplacers and its sections are not deleted; only their
            // order changes below.
            currBlock = mCurrentBlock;
            currPos = GetPosByName(name);
            // Any position above 0 is moved in the list; IsMovableUp applies the narrower rule
            // that keeps the header first. Example: Header, A, B, Footer with B at 2 becomes
            // Header, B, A, Footer.
            if (currPos > 0)
            {
                rep = RemoveReplacerWithoutSection(currPos);
                InsertReplacer(currPos - 1, rep);
            }

            // In partial mode the matching sections in both documents are moved as well, keeping
            // their order in step with the list.
            if (PreviewModeIsPartial)
            {
                FlowDocumentExtentions.MoveSectionUp(CalcNotePage.FullDoc.Blocks, name);
                FlowDocumentExtentions.MoveSectionUp(CalcNotePage.SimpleDoc.Blocks, name);
            }

            CurrentBlock = currBlock;
        }

        /// <summary>
        /// Смещение блока вниз
        /// </summary>
        /// <param name="name">Имя смещаемого блока</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MoveReplacerDown(string name)
        {
            string currName;
            int currPos;
            StringReplacer rep;

            currName = mCurrentBlock;
            currPos = GetPosByName(name);
            // Example: Header, A, B, Footer with A at 1: removal gives Header, B, Footer, and
            // reinsertion at 2 gives Header, B, A, Footer.
            if (currPos > 0 && currPos < mReplacers.Count - 1)
            {
                rep = RemoveReplacerWithoutSection(currPos);
                InsertReplacer(currPos + 1, rep);
            }

            if (PreviewModeIsPartial)
            {
                FlowDocumentExtentions.MoveSectionDown(CalcNotePage.FullDoc.Blocks, name);
                FlowDocumentExtentions.MoveSectionDown(CalcNotePage.SimpleDoc.Blocks, name);
            }

            CurrentBlock = currName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected StringReplacer RemoveReplacerWithoutSection(int pos)
        {
            StringReplacer result;

            // Takes the block out of the list without recording it as removed and without touching
            // the document sections, for moves that put it back at once. An invalid position
            // returns null.
            if (pos > -1 && pos < mReplacers.Count)
            {
                result = mReplacers[pos];
                mReplacers.RemoveAt(pos);
            }
            else
            {
                result = null;
            }

            return (result);
        }

        /// <summary>
        /// Удаление блока без удаления секции из примечания
        /// </summary>
        /// <param name="name">Имя удаляемного блока</param>
        /// <returns>Удаленный блок или null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected StringReplacer RemoveReplacerWithoutSection(string name)
        {
            StringReplacer result = null;

            int pos = 0;

            // Finds the first block with the name; when none matches, nothing is removed and null
            // is returned.
            while (pos < mReplacers.Count && mReplacers[pos].Name != name)
            {
                pos++;
            }
            if (pos < mReplacers.Count)
            {
                result = mReplacers[pos];
                mReplacers.RemoveAt(pos);
            }

            return (result);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertReplacer(int pos, StringReplacer rep)
        {
            // rep must not be null, since its Name is read first. A block whose name is already
            // listed replaces the old entry, and in partial mode its sections, so names stay
            // unique. This happens before the position is checked, so with an out-of-range pos the
            // old block is gone and the new one is not added.
            if (Contains(rep.Name))
            {
                // убираем старый блок с таким же именем
                RemoveReplacerWithoutSection(rep.Name);

                if (PreviewModeIsPartial)
                {
                    FlowDocumentExtentions.RemoveSection(CalcNotePage.FullDoc.Blocks, rep.Name);
                    FlowDocumentExtentions.RemoveSection(CalcNotePage.SimpleDoc.Blocks, rep.Name);
                }
            }

            // The range is checked against the list as it is after that removal; pos equal to
            // Count appends at the end.
            if (pos < 0 || pos > mReplacers.Count)
            {
                return;
            }

            mReplacers.Insert(pos, rep);
        }

        /// <summary>
        /// Добавление блока перед последними колонтитулами
        /// </summary>
        /// <param name="rep">блок</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertReplacerBeforeFooter(StringReplacer rep)
        {
            int pos;
            StringReplacer previousFoot;

            // Example: with Header, A, B, Footer a new block C lands at 3, giving Header, A, B, C,
            // Footer, and a new version of A is put back at 1. When the last block is not named
            // Footer, a new block is appended instead.
            if (mReplacers.Count == 0)
            {
                mReplacers.Add(rep);
            }
            else
            {
                // An existing block of the same name is removed through RemoveReplacer(int), which
                // records it as removed, drops its sections in partial mode and clears the
                // selection if it was current; the new block then takes the same position.
                pos = GetPosByName(rep.Name);
                if (pos != -1)
                {
                    // такой блок уже был - убираем старый блок
                    RemoveReplacer(pos);
                }

                // Covers a list that held only the replaced block and is now empty.
                if (mReplacers.Count == 0)
                {
                    // всего один блок - вставляем его
                    mReplacers.Add(rep);
                }
                else if (pos != -1)
                {
                    // вставляем блок на прежнее место
                    mReplacers.Insert(pos, rep);
                }
                else
                {
                    // вставляем блок перед последним, если последний - колонтитулы
                    previousFoot = mReplacers[mReplacers.Count - 1];
                    if (previousFoot.Name == FooterSectionName)
                    {
                        mReplacers.Insert(mReplacers.Count - 1, rep);
                    }
                    else
                    {
                        mReplacers.Add(rep);
                    }
                }
            }

            OnPropertyChanged("BlockNames");
        }

        /// <summary>
        /// Устанвка в режим отображения полного/короткого отчета для всех колонтитулов
        /// </summary>
        /// <param name="isSimple">Состояние для отображения короткого или полного отчета</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SetAllReplacersMode(bool isSimple)
        {
            foreach (StringReplacer replacer in mReplacers)
            {
                // Sets every listed block to simple when true and to full when false; a block
                // added afterwards keeps its own setting.
                replacer.IsSimpleReport = isSimple;
            }
        }

        /// <summary>
        /// Генерация ведомости предварительного просмотра
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void GeneratePreviewDocument()
        {
        }

        /// <summary>
        /// Empty in the base class, as are the other generation, loading and export hooks below;
        /// each does its work only through an override.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void GeneratePreviewPartialy()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void GeneratePreviewPageContent()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void GeneratePreviewHeaderFooter()
        {
        }

        /// <summary>
        /// Загрузка блоков
        /// </summary>
        /// <param name="stream">Поток ввода содержащий блоки</param>
        /// <param name="replacers">Список, куда сохранятся блоки</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void LoadNotes(Stream stream, ObservableCollection<StringReplacer> replacers)
        {
        }

        /// <summary>
        /// Перевод в формат RTF
        /// </summary>
        /// <param name="path">Путь к файлу куда сохраняем результат</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void GenerateRTF(string path)
        {
        }

        /// <summary>
        /// Перевод в формат PDF
        /// </summary>
        /// <param name="path">Путь к файлу куда сохраняем результат</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void GeneratePDF(string path)
        {
        }

        /// <summary>
        /// Генерация колонтитулов для списка блоков
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void GenerateHeaderAndFooter()
        {
        }

        /// <summary>
        /// Получение колонтитулов для блока
        /// </summary>
        /// <param name="isHeader">true - header, false - footer</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void GenerateHeaderAndFooter(bool isHeader)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void ParseHTML(string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void ParseHTML(string path, out List<string> imageNames)
        {
            // The base version hands back an empty, non-null list, so a caller can iterate the
            // result even when nothing was parsed.
            imageNames = new List<string>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool InitializeSystemFont(string fontFileName)
        {
            // Reports false in the base class, meaning no font was set up.
            return (false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CalcNotePageOnLoad()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void GeneratePreviewPage(StringReplacer replacer)
        {
        }

        /// <summary>
        /// Удаление всех разделителей
        /// </summary>
        /// <param name="withHeaderFooter"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveAllSections(bool withHeaderFooter)
        {
            if (withHeaderFooter == true)
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MouseUnderSection(object sender, MouseEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MouseLeaveSection(object sender, MouseEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MouseDownSection(object sender, MouseEventArgs e)
        {
            // Clicking a section selects its block, but only in partial mode, and a sender that is
            // not a Section is ignored. LoadPreviewSection attaches this handler to every section
            // it builds, and the section's Tag supplies the block name.
            if (PreviewModeIsPartial == false)
            {
                return;
            }
            Section section = (sender as Section);
            if (section == null)
            {
                return;
            }
            SetCurrentBlock((string) section.Tag);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RTB_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] ImageToByteArray(Image img)
        {
            byte[] result = null;
            // The image source is turned back into a URI through its string form and reloaded as a
            // new BitmapImage before conversion, so only sources whose text is a loadable URI give
            // bytes. Any failure, including a null image or source, is swallowed and null is
            // returned.
            try
            {
                Uri uri;
                System.Windows.Media.ImageSource imageSource = img.Source;
                uri = new Uri(imageSource.ToString());
                BitmapImage image = new BitmapImage(uri);
                BraveRex.Converters.BitmapImageToByteArrayConverter converter = new BraveRex.Converters.BitmapImageToByteArrayConverter();
                result = (byte[])converter.ConvertBack(image, typeof(byte[]), null, null);
            }
            catch (Exception)
            {
            }

            return (result);
        }

        /// <summary>
        /// Сохранение блоков в поток
        /// </summary>
        /// <param name="stream">Поток куда сохрянить блоки</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveNotes(Stream stream)
        {
            const string StyleCurrentSectionKey = "styleCurrentSection";
            const string StyleSectionKey = "styleSection";

            // A null stream writes nothing. Otherwise the stream receives three length-prefixed
            // parts: the section list, then the full document and then the simple one.
            if (stream == null)
            {
                return;
            }

            if (CalcNotePage.FullDoc == null || CalcNotePage.SimpleDoc == null)
            {
                CalcNotePage.CheckFullSimpleMode();
            }

            // The writer is closed in the finally block below, which also closes the caller's
            // stream when this returns, even after an exception.
            BinaryWriter writer = new BinaryWriter(stream);
            try
            {
                ObservableCollection<string> list;
                // Blocks are walked in list order and only names that have a section in the full
                // document are saved, each SectionInfo listing the Tag strings of the images in
                // that section. Example: blocks Header, A, Footer where only Header and A have
                // sections give two entries.
                list = GetBlocksNameList();
                ObservableCollection<SectionInfo> save;
                save = new ObservableCollection<SectionInfo>();
                // формирование списка блоков для сохранения
                foreach (string name in list)
                {
                    // выделяем секцию
                    Section section;
                    if (FlowDocumentExtentions.ContainSection(CalcNotePage.FullDoc.Blocks,
                                                      name, out section))
                    {
                        // получаем список картинок
                        Image[] images = FlowDocumentExtentions.Images(section.Blocks);

                        // в список сохранения блоков добавляем все имена картинок
                        SectionInfo newSectionInfo = new SectionInfo(name);
                        int count = 0;
                        while (count < images.Length)
                        {
                            Image image = images[count];
                            // The image Tag is cast to string; a Tag of another type throws and
                            // stops the save.
                            newSectionInfo.Images.Add((string)image.Tag);

                            count++;
                        }

                        // добавляем секцию в список для сохранения
                        save.Add(newSectionInfo);
                    }
                }

                MemoryStream blockStream;
                blockStream = new MemoryStream();
                try
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(blockStream, save);
                    // The length goes first as a 64-bit prefix, then only Length bytes of the
                    // buffer, since GetBuffer can return a larger array with unused space at its
                    // end.
                    long writerLength;
                    writerLength = blockStream.Length;
                    writer.Write(writerLength);
                    writer.Write(blockStream.GetBuffer(), 0, (int)writerLength);
                }
                finally
                {
                    blockStream.Close();
                }
                
                // Сохранение документа в полном, а затем в простом режиме
                bool currModeIsFull = CalcNotePage.IsFullMode;

                for (int i = 0; i < 2; ++i)
                {
                    // Full mode comes first and simple second; this order fixes where each package
                    // sits in the stream after the section list.
                    if (i == 0)
                    {
                        CalcNotePage.IsFullMode = true;
                        CalcNotePage.radioButton1.IsChecked = true;
                        CalcNotePage.radioButton2.IsChecked = false;
                        CalcNotePage.CheckFullSimpleMode();
                    }
                    else
                    {
                        CalcNotePage.IsFullMode = false;
                        CalcNotePage.radioButton1.IsChecked = false;
                        CalcNotePage.radioButton2.IsChecked = true;
                        CalcNotePage.CheckFullSimpleMode();
                    }

                    // Временно уберем подсветку секций
                    Section[] sectionsColor = FlowDocumentExtentions.Sections(CalcNotePage.richTextBox1.Document.Blocks);
                    foreach (Section sectionC in sectionsColor)
                    {
                        sectionC.Style = null;
                    }

                    TextRange textRange = new TextRange(CalcNotePage.richTextBox1.Document.ContentStart,
                                                        CalcNotePage.richTextBox1.Document.ContentEnd);

                    blockStream = new MemoryStream();
                    try
                    {
                        // The whole shown document is saved as a XAML package, keeping its text
                        // elements, under the same 64-bit length prefix as the section list.
                        textRange.Save(blockStream, DataFormats.XamlPackage, true);
                        long writerLength;
                        writerLength = blockStream.Length;
                        writer.Write(writerLength);
                        writer.Write(blockStream.GetBuffer(), 0, (int)writerLength);
                    }
                    finally
                    {
                        blockStream.Close();
                    }

                    string currentBlock;

                    // The current block is highlighted again and every other section gets the
                    // plain section style, whether or not it had one before.
                    currentBlock = CurrentBlockName;

                    // восстанавливаем подсветку секций
                    Section[] sections = FlowDocumentExtentions.Sections(CalcNotePage.richTextBox1.Document.Blocks);
                    foreach (Section section in sections)
                    {
                        string sectionName;
                        sectionName = (string)section.Tag;

                        if (currentBlock != null && sectionName != null && currentBlock == sectionName)
                        {
                            section.Style = CalcNotePage.Resources[StyleCurrentSectionKey] as Style;
                        }
                        else
                        {
                            section.Style = CalcNotePage.Resources[StyleSectionKey] as Style;
                        }
                    }
                }
                
                // A page that started in full mode is switched back through its radio buttons and
                // CheckFullSimpleMode; one that started in simple mode is already there after the
                // second pass.
                if (currModeIsFull)
                {
                    CalcNotePage.radioButton1.IsChecked = true;
                    CalcNotePage.radioButton2.IsChecked = false;
                    CalcNotePage.CheckFullSimpleMode();
                }
            }
            finally
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Загрузка просмотра из файла (по имени секции)
        /// </summary>
        /// <param name="filePath">Имя файла для загрузка класса</param>
        /// <param name="name">Имя секции для просмотра</param>
        /// <param name="position">Позиция вставки в документ</param>
        /// <param name="mainDoc">Основной документ</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void LoadPreviewSection(string filePath, string name, int position, FlowDocument mainDoc)
        {
            FileStream file;
            // OpenOrCreate opens an existing file or creates an empty one when it is missing; the
            // file is closed even when loading throws.
            file = new FileStream(filePath, FileMode.OpenOrCreate);

            try
            {
                LoadPreviewSection(file, name, position, mainDoc);
            }
            finally
            {
                file.Close();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void LoadPreviewSection(Stream stream, string name, int position, FlowDocument mainDoc)
        {
            FlowDocument document;

            TextPointer left;
            TextPointer right;

            TextRange range;

            // The RTF is first read into a separate document, so its blocks can be adjusted before
            // they are moved into a new section.
            document = new FlowDocument();
            left = document.ContentStart;
            right = document.ContentEnd;
            range = new TextRange(left, right);

            range.Load(stream, DataFormats.Rtf);

            // The flag chooses which page parses sub- and superscript markup in the loaded
            // document.
            if (mIsPreviewPageMode)
            {
                Preview.ParseSubSupElements(document);
            }
            else
            {
                CalcNotePage.ParseSubSupElements(document);
            }

            Section section;
            section = new System.Windows.Documents.Section();

            // Each section carries the mouse handlers and its block name in Tag, which is how
            // selection, scrolling, renaming, moving and removal find it later.
            section.MouseEnter += MouseUnderSection;
            section.MouseLeave += MouseLeaveSection;
            section.MouseDown += MouseDownSection;
            section.Tag = name;

            int count;
            // The block count is read once; each pass takes the current first block and either
            // removes it or adds it to the section, so the loop relies on both branches taking
            // that block out of document for the next pass to reach the following one.
            count = document.Blocks.Count;
            for (int n = 0; n < count; ++n)
            {
                Block block = document.Blocks.FirstBlock;

                Table rowsTable = block as Table;
                if (rowsTable != null)
                {
                    // белый фон заменяем прозрачным
                    string white;
                    // Brushes are compared through their text form, so an opaque solid white
                    // matches; a missing or white background, and a missing or white cell border,
                    // becomes transparent at table, row, cell and cell-block level.
                    white = Brushes.White.ToString();

                    if (rowsTable.Background == null || rowsTable.Background.ToString() == white)
                    {
                        rowsTable.Background = Brushes.Transparent;
                    }

                    foreach (TableRowGroup rowGroup in rowsTable.RowGroups)
                    {
                        foreach (TableRow tableRow in rowGroup.Rows)
                        {
                            if (tableRow.Background == null || tableRow.Background.ToString() == white)
                            {
                                tableRow.Background = Brushes.Transparent;
                            }

                            foreach (TableCell cell in tableRow.Cells)
                            {
                                if (cell.BorderBrush == null || cell.BorderBrush.ToString() == white)
                                {
                                    cell.BorderBrush = Brushes.Transparent;
                                }
                                if (cell.Background == null || cell.Background.ToString() == white)
                                {
                                    cell.Background = Brushes.Transparent;
                                }

                                foreach (Block cellBlock in cell.Blocks)
                                {
                                    if (cellBlock.Background == null || cellBlock.Background.ToString() == white)
                                    {
                                        cellBlock.Background = Brushes.Transparent;
                                    }
                                }
                            }
                        }
                    }

                    // рамка для таблиц колонтитулов
                    if (name == HeaderSectionName || name == FooterSectionName)
                    {
                        // Header and footer tables get a gray border one unit wide on every side,
                        // whatever the RTF set.
                        rowsTable.BorderBrush = Brushes.Gray;

                        Thickness tableThickness;
                        tableThickness = rowsTable.BorderThickness;
                        tableThickness.Bottom = 1;
                        tableThickness.Top = 1;
                        tableThickness.Left = 1;
                        tableThickness.Right = 1;
                        rowsTable.BorderThickness = tableThickness;
                    }
                }

                // в колонтитулах из нескольких блоков абзацы не переносим
                if (isHeaderOrFooter && count > 1 && (block as Paragraph) != null)
                {
                    // Example: a header RTF holding a table and a trailing paragraph keeps only
                    // the table, while a header of a single paragraph keeps it, since count is the
                    // original block count.
                    document.Blocks.Remove(block);
                }
                else
                {
                    section.Blocks.Add(block);
                }
            }

            // A main document without sections is cleared first, so any non-section blocks it
            // holds are dropped before the first section goes in.
            if (FlowDocumentExtentions.SectionCount(mainDoc.Blocks) == 0)
            {
                mainDoc.Blocks.Clear();
            }

            FlowDocumentExtentions.InsertSection(mainDoc.Blocks, section, position);
        }

        protected string ElementIDAutomatic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Генерация случайной строки заданной длины
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GenerateRandomString(int len)
        {
            byte[] buf;
            // Draws len*2 random bytes and decodes them as UTF-16, two bytes per code unit; for
            // example, len 8 reads 16 bytes. The characters are not limited to letters or digits.
            buf = new byte[len*2];

            using (RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider())
            {
                rand.GetBytes(buf);
            }

            char[] s = Encoding.Unicode.GetString(buf).ToCharArray();

            StringBuilder str;
            str = new StringBuilder();

            int count;
            count = 0;
            while (count < s.Length)
            {
                str.Append(s[count]);
                ++count;
            }

            return (str.ToString());
        }
        #endregion
    }
}
