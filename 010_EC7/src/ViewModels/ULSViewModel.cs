/*
 * Presents the ultimate limit state step of a MainModel: it lists the critical load combinations,
 * keeps the selected combination and the full-note flag in sync with UltimaLimitStateModel, and
 * shows the ULS preview replacer. Picking a combination runs the project calculation at once, and
 * the preview is published only when the returned code is accepted. The note commands pass
 * CalculationType.ULS to callbacks supplied by the owner.
 */
using BraveRex.Reporting;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using EC7.Commands;
using EC7.Data;
using EC7.Models;

namespace EC7.ViewModels
{
    public class ULSViewModel : BaseViewModel
    {
        #region Конструкции

        /// <summary>
        /// Owner callbacks that the AddToNote and UpdateNote commands call, always with
        /// CalculationType.ULS.
        /// </summary>
        private readonly Action<CalculationType> _addToNote;
        private readonly Action<CalculationType> _updateNote;
        private readonly MainModel _m;
        /// <summary>
        /// Maps each enum value to the resource string whose key is the value's name; a value
        /// without such a resource maps to null.
        /// </summary>
        private Dictionary<ECriticalLoadCombinations, string> _combintations;
        private ECriticalLoadCombinations _selectedCombination;
        private StringReplacer _text;
        private bool _isFullNote;
        private DelegateCommand _calculate;
        private DelegateCommand _addNoteCommand;
        private DelegateCommand _updateNoteCommand;

        #endregion

        /// <summary>
        /// The ULS preview of the model's issue: the critical combinations by their resource
        /// names, the preview of a calculated issue, and the note actions of the owner.
        /// </summary>
        public ULSViewModel(MainModel model, Action<CalculationType> addToNote, Action<CalculationType> updateNote)
        {
            _m = model;
            _addToNote = addToNote;
            _updateNote = updateNote;
            _combintations = new Dictionary<ECriticalLoadCombinations, string>();
            foreach (ECriticalLoadCombinations combination in Enum.GetValues(typeof(ECriticalLoadCombinations)))
                _combintations[combination] = EC7.Properties.Resources.ResourceManager.GetString(combination.ToString());
            // The initial selection and flag come from the model, so reopening the view shows the
            // saved choices.
            _selectedCombination = _m.UltimaLimitStateModel.CriticalLoadCombinations;
            _isFullNote = _m.UltimaLimitStateModel.IsFullNote;
            // The preview is loaded only for an issue that is already calculated; otherwise
            // Replacer stays null until a calculation succeeds.
            if (App.mainProject.Data.Issue.IsIssueCalculated)
                _text = _m.IssueModel.PreviewULSReplacer;
        }

        #region Свойства

        /// <summary>
        /// Список комбинаций
        /// </summary>
        public Dictionary<ECriticalLoadCombinations, string> ShowList
        {
            get { return _combintations; }
            set
            {
                _combintations = value;
                OnPropertyChanged("ShowList");
            }
        }

        /// <summary>
        /// Выбор комбинации для расчётов
        /// </summary>
        public ECriticalLoadCombinations SelectedCombination
        {
            get { return _selectedCombination; }
            set
            {
                _selectedCombination = value;
                _m.UltimaLimitStateModel.CriticalLoadCombinations = value;
                // Clearing the preview first means a failed recalculation leaves it empty rather
                // than showing results for the previous combination.
                Replacer = null;
                // Recalculates at once, so the preview follows the newly selected combination
                // without the Calculate command.
                CalculateEx(false);
                OnPropertyChanged("SelectedCombination");
            }
        }

        /// <summary>
        /// Для расчётов
        /// </summary>
        public StringReplacer Replacer
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged("Replacer");
            }
        }

        /// <summary>
        /// Отображает общие данные
        /// </summary>
        public bool IsFullNote
        {
            get { return _isFullNote; }
            set
            {
                _isFullNote = value;
                // Written through to the model, so the flag is kept there and read back by the
                // next instance of this view model.
                _m.UltimaLimitStateModel.IsFullNote = _isFullNote;
                OnPropertyChanged("IsFullNote");
            }
        }
        #endregion

        #region Команды

        public ICommand Calculate
        {
            // Created on first access and reused afterwards; the command runs the calculation with
            // addToIssueModel set to true.
            get { return _calculate ?? (_calculate = new DelegateCommand(CalculateEx)); }
        }
        /// <summary>
        /// Запуск расчётов проверки на отказ.
        /// </summary>
        private void CalculateEx()
        {
            CalculateEx(true);
        }
        private void CalculateEx(bool addToIssueModel)
        {
            _m.IssueModel.CalculationType = CalculationType.ULS;
            App.mainProject.Data.Calculate(out var code);
            // Only codes 0, 2 and 10 count as success; for example, code 5 clears the preview and
            // returns without marking the issue as calculated.
            if (code != 0 && code != 2 && code != 10)
            {
                Replacer = null;
                return;
            }
            Replacer = _m.IssueModel.PreviewULSReplacer;
            // Set only after an accepted code, so IsCalculated is never raised by a rejected run.
            App.mainProject.Data.Issue.IsCalculated = true;
        }

        /// <summary>
        /// Добавление результатов в приложение
        /// </summary>
        public ICommand AddToNote
        {
            get
            {
                // Created once; the command has no condition and always delegates to the owner's
                // add callback.
                return _addNoteCommand ?? (_addNoteCommand = new DelegateCommand(
                    () => _addToNote(CalculationType.ULS)));
            }
        }

        /// <summary>
        /// Обновление результатов в приложении
        /// </summary>
        public ICommand UpdateNote
        {
            get
            {
                // Created once; the command always delegates to the owner's update callback.
                return _updateNoteCommand ?? (_updateNoteCommand = new DelegateCommand(
                    () => _updateNote(CalculationType.ULS)));
            }
        }

        #endregion

    }

}
