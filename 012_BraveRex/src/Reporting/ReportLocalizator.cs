using System;

namespace BraveRex.Reporting
{
    using System.Windows;

    using BraveRex.Common;

    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Слой локализации отчета.
    /// </summary>
    public class ReportLocalizator
    {
        //Полный путь к локализационному файлу.
        private string mLocalizationFileName;

        //Если в конструкторе мы передаем только имя отчета, без локализационного файла (а предполаагаем, что таковой существует)
        //Данное поле используется, чтобы сформировать путь в к файлу локализации, согласно текущей культуре и исходному имени отчета
        private string mReportFileName;

        //Культура, выделенная из имени локализационного файла
        private string mCultureName;

        private string CultureName
        {
            get { return mCultureName; }
            set { mCultureName = value; }
        }

        ///полный путь к файлу локализации
        public string LocalizationFileName
        {
            get { return mLocalizationFileName; }
            set { mLocalizationFileName = value; }
        }

        ///полный путь к файлу отчета
        public string ReportFileName
        {
            get { return mReportFileName; }
            set { mReportFileName = value; }
        }

        //Содержит готовый текст отчета перед его выводом пользователю
        private string mReportContent;

        ///<summary>
        ///Готовый текст отчета перед его выводом.
        ///Внешние файлы подгружены и встроены
        ///</summary>
        public string ReportContent
        {
            get { return mReportContent; }
            // Set only by ProcessReport and ProcessFile, so it reflects the last BuildReport call.
            private set { mReportContent = value; }
        }

        private bool mUseLocalizationFiles;

        ///<summary>
        ///В текущий момент используются ли внешние файлы для подгрузки настроек и локализации.
        ///Предполагается, что файлы существуют в соответствии с текущей культурой.
        ///</summary>
        public bool UseLocalizationFiles
        {
            get { return mUseLocalizationFiles; }

            private set { mUseLocalizationFiles = value; }
        }

        /// <summary>
        /// Leaves both paths unset, so ReportFileName, and LocalizationFileName when used, have to
        /// be assigned before BuildReport.
        /// </summary>
        public ReportLocalizator()
        {
            UseLocalizationFiles = false;
        }

        public ReportLocalizator(string reportFileName)
        {
            UseLocalizationFiles = false;
            InitReportLocalizator(reportFileName);
        }

        /// <summary>
        /// A report with its own localization file; the file is used when it exists.
        /// </summary>
        public ReportLocalizator(string reportFileName, string localizationFileName)
        {
            ReportFileName = reportFileName;
            LocalizationFileName = localizationFileName;
            UseLocalizationFiles = !string.IsNullOrEmpty(localizationFileName) && File.Exists(localizationFileName);
        }

        private void InitReportLocalizator(string fileOrReport)
        {
            Match match;

            match = Regex.Match(fileOrReport, "(\\[file\\] )~([^~]*)");

            if (match.Success)
            {
                CultureName = match.Groups[3].Value;
                ReportFileName = match.Groups[1].Value + match.Groups[2].Value + "";
                LocalizationFileName = fileOrReport;
                UseLocalizationFiles = true;

                return;
            }

            CultureName = "";
            ReportFileName = fileOrReport;

            match = Regex.Match(fileOrReport, "(\\[report\\] )<([^<]*)");

            LocalizationFileName = match.Groups[1].Value + match.Groups[2].Value + "";
            // Localization is switched on only if the file exists at construction time. A file
            // created later is not picked up unless the object is built again.
            UseLocalizationFiles = File.Exists(match.Groups[1].Value + match.Groups[2].Value + "");
        }

        private void ProcessFile()
        {
            string allFile;

            using (System.IO.FileStream stream = new System.IO.FileStream(LocalizationFileName,
                System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                    allFile = reader.ReadToEnd();

            // Each non-empty line with an '=' is one key=value pair, other lines are skipped. Text
            // after a second '=' in the same line is not used, because only the first two parts
            // are taken.
            var pairs = allFile.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < pairs.Length; i++)
            {
                string[] key_value = pairs[i].Split('=');
                if (key_value.Length < 2)
                    continue;
                // A key is replaced only where it appears as ENCODING_LOCALIZATIONKEY followed by
                // the key and a closing double quote. Pairs are applied in file order, so a later
                // pair also acts on text inserted by an earlier one.
                ReportContent =
                    ReportContent.Replace(ReportConsts.ENCODING_LOCALIZATIONKEY + key_value[0] + "\"",
                        key_value[1]);
            }
        }

        private void ProcessReport()
        {
            string body;

            using (FileStream stream = new FileStream(ReportFileName, FileMode.Open, FileAccess.Read))
                using (StreamReader reader = new StreamReader(stream))
                    body = reader.ReadToEnd();

            ReportContent = body;

            MatchCollection link_matches = Regex.Matches(ReportContent,
                ReportConsts.ENCODING_KEYWORD);

            foreach (Match link_match in link_matches)
            {
                Match link_match_group = Regex.Match(link_match.Groups[1].Value, "");
                // A sub-template path is resolved relative to the report's own directory. Forward
                // slashes become backslashes, and the ENCODING_RPT extension is appended.
                string subreportFilePath = Path.GetDirectoryName(ReportFileName) + "\\"
                                           + link_match_group.Groups[1].Value.Replace('/', '\\')
                                           + ReportConsts.ENCODING_RPT;
                // When the sub-template file does not exist, its link text stays in the content
                // unchanged.
                if (File.Exists(subreportFilePath))
                {
                    using (FileStream stream = new FileStream(subreportFilePath, FileMode.Open, FileAccess.Read))
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            string value = reader.ReadToEnd();
                            ReportContent = Regex.Replace(ReportContent, ("\\[link <" + link_match_group.Groups[1].Value + "> "),
                                value);
                        }
                }
            }
        }

        /// <summary>
        /// Производит генерацию отчета и, в случае существующей настроенности - его локализацию
        /// </summary>
        public void BuildReport()
        {
            // Templates are loaded and their sub-templates embedded before localization, so
            // ReportContent is already filled and keys inside embedded sub-templates get replaced
            // too.
            ProcessReport();
            if (UseLocalizationFiles)
                ProcessFile();
        }
        /// <summary>
        /// Получает имя шаблона или файла локализации, содержащего культуру.
        /// </summary>
        /// <param name="folderName">Путь к каталогу с файлами.</param>
        /// <param name="fileName">Имя файла с расширением.</param>
        /// <param name="cultureType">Тип культуры, по которой определяется окончание имени файла.</param>
        /// <returns>Получившийся результат или пустая строка, если файл не найден</returns>
        public static string GetReportTemplateNameOrLocalizationFile(string folderName, string fileName, CultureType cultureType)
        {
            // A null or missing folder yields an empty string instead of an exception.
            if (folderName == null || !Directory.Exists(folderName))
                return string.Empty;

            string file = Path.Combine(folderName, fileName);
            string cultureName = Culture.GetCurrentCultureName(cultureType);
            // Without a current culture name only the neutral file is checked.
            if (string.IsNullOrEmpty(cultureName))
                return File.Exists(file) ? file : string.Empty;

            string fileNameWoExtension = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            // Tries the full culture name first. For example, "Invoice.rpt" with culture "ru-RU"
            // gives "Invoice.ru-RU.rpt". ChangeExtension replaces the last dotted part of the bare
            // name, so with "a.b.rpt" this gives "a.ru-RU.rpt".
            string tempFile = Path.Combine(folderName, Path.ChangeExtension(fileNameWoExtension, cultureName + extension));
            if (File.Exists(tempFile))
                return tempFile;

            string[] cultureNamePrefix = cultureName.Split(Culture.CultureSeparator);
            if (cultureNamePrefix.Length > 0)
            {
                // Falls back to the language prefix, so "ru-RU" looks for "Invoice.ru.rpt".
                tempFile = Path.Combine(folderName, Path.ChangeExtension(fileNameWoExtension, cultureNamePrefix[0] + extension));
                if (File.Exists(tempFile))
                    return tempFile;

                // Last culture-specific attempt, a file named with the language prefix and no
                // original extension, such as "Invoice.ru".
                tempFile = Path.Combine(folderName, Path.ChangeExtension(fileNameWoExtension, cultureNamePrefix[0] + ""));
                if (File.Exists(tempFile))
                    return tempFile;
            }
            tempFile = string.Empty;
            // With no culture-specific match, the culture-neutral file is used, or an empty string
            // if it is absent as well.
            if (File.Exists(file))
                tempFile = file;

            return tempFile;
        }
    }
}
