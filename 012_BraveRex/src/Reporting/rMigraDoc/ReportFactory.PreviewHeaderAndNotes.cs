/*
 * Rebuilds the header and footer shown in the notes preview, and reloads saved notes into the
 * page's full and simple flow documents. GeneratePreviewHeaderFooter runs only when
 * personalisation has changed. For the header and then the footer, it renders a fresh Reporter
 * document to RTF in memory and loads that RTF into both documents. It also adds a section-bound
 * replacer at the front (header) or end (footer) of the replacer list. LoadNotes reads a
 * length-prefixed stream of section metadata plus one XAML package per view mode, and rebuilds the
 * replacers from the first pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using BraveRex.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using MigraDocCore.RtfRendering;
using PdfSharpCore.Pdf;

namespace BraveRex.Reporting.rMigraDoc
{
	public partial class ReportFactory : Reporting.ReportFactory, IEnumerable<StringReplacer>
	{
		protected override void GeneratePreviewHeaderFooter()
		{
			// These starting values are overwritten with the reporter's own page size before use;
			// they only carry that size so it can be restored after rendering.
			Unit un = new Unit(29.7, UnitType.Centimeter);
			Unit un1 = new Unit(21, UnitType.Centimeter);

			// The flag is cleared at the end, so repeated calls with no personalisation change do
			// nothing.
			if (!IsPersonalisationChanged)
			{
				return;
			}

			if (reporter != null)
			{
				reporter.Clear();
				reporter = null;
			}

			// Old header replacer and sections are removed first, so a rerun replaces the header
			// instead of stacking a second copy in either document.
			RemoveReplacerWithoutSection(HeaderSectionName);
			FlowDocumentExtentions.RemoveSection(CalcNotePage.FullDoc.Blocks, HeaderSectionName);
			FlowDocumentExtentions.RemoveSection(CalcNotePage.SimpleDoc.Blocks, HeaderSectionName);
			reporter = new Reporter();

			double contentWidth = 0;
			MigraDocCore.DocumentObjectModel.Section section = null;
			Document document = null;

			using (MemoryStream ms = new MemoryStream())
			{
				reporter.CreateDocument();
				un = reporter.mDocument.DefaultPageSetup.PageHeight;
				un1 = reporter.mDocument.DefaultPageSetup.PageWidth;
				// The page size is overridden only for this rendering; the saved height and width
				// are written back after the RTF has been loaded.
				reporter.mDocument.DefaultPageSetup.PageHeight = 842;
				reporter.mDocument.DefaultPageSetup.PageWidth = 716;
				mAssembleDocumentArea = true;
				document = reporter.mDocument;
				if (document != null)
				{
					// Usable width is page width minus both margins; with 50-point margins this
					// gives 716 − 50 − 50 = 616 points for the header table.
					contentWidth = (float)document.DefaultPageSetup.PageWidth.Point - (float)document.DefaultPageSetup.LeftMargin.Point -
					      (float)document.DefaultPageSetup.RightMargin.Point;
					section = document.LastSection;
				}
				if (reporter.Header != null && section != null)
				{
					MigraDocCore.DocumentObjectModel.Tables.Table asTable = reporter.Header.GetAsTable(contentWidth, true, true);
					if (asTable != null)
					{
						section.Add(asTable);
					}
					else
					{
						// Without a header table, a paragraph in 1-point Arial is added instead,
						// so the section still has content while taking almost no height.
						MigraDocCore.DocumentObjectModel.Paragraph paragraph = section.AddParagraph();
						Font fon3 = new Font("Arial", 1);
						paragraph.Format.Font = fon3;
					}
					StringReplacer rp = new StringReplacer();
					rp.HasSection = true;
					rp.Name = HeaderSectionName;
					// Index 0 keeps the header replacer first in the list; the footer replacer is
					// appended at the end.
					InsertReplacer(0, rp);
				}

				reporter.RenderRTF(ms);
				byte[] arr = ms.ToArray();

				// The same RTF bytes feed both loads; the stream is rewound between them because
				// the first load reads it to the end.
				using (MemoryStream mreps = new MemoryStream(arr))
				{
					// This flag stays true only while the header or footer sections are being
					// loaded, and is reset right after.
					isHeaderOrFooter = true;
					LoadPreviewSection(mreps, HeaderSectionName, 0, CalcNotePage.FullDoc);
					mreps.Seek(0, SeekOrigin.Begin);
					LoadPreviewSection(mreps, HeaderSectionName, 0, CalcNotePage.SimpleDoc);
				}
			}
			isHeaderOrFooter = false;

			System.Windows.Documents.Section headerSection;
			if (FlowDocumentExtentions.ContainSection(CalcNotePage.FullDoc.Blocks, HeaderSectionName, out headerSection))
			{
				// Only images in the full document's header section get the logo tag; the simple
				// document's copy is left untagged.
				Image[] img = headerSection.Blocks.Images();
				for (int i = 0; i < img.Length; i++)
				{
					Image im = img[i];
					im.Tag = LogoName;
				}
			}

			if (reporter != null)
			{
				reporter.mDocument.DefaultPageSetup.PageHeight = un;
				reporter.mDocument.DefaultPageSetup.PageWidth = un1;
			}

			// The header reporter is discarded before the footer gets its own fresh Reporter and
			// document.
			if (reporter != null)
			{
				reporter.Clear();
				reporter = null;
			}

			RemoveReplacerWithoutSection(FooterSectionName);
			FlowDocumentExtentions.RemoveSection(CalcNotePage.FullDoc.Blocks, FooterSectionName);
			FlowDocumentExtentions.RemoveSection(CalcNotePage.SimpleDoc.Blocks, FooterSectionName);
			reporter = new Reporter();

			using (MemoryStream ms = new MemoryStream())
			{
				reporter.CreateDocument();
				un = reporter.mDocument.DefaultPageSetup.PageHeight;
				un1 = reporter.mDocument.DefaultPageSetup.PageWidth;
				reporter.mDocument.DefaultPageSetup.PageHeight = 842;
				reporter.mDocument.DefaultPageSetup.PageWidth = 716;
				mAssembleDocumentArea = false;
				document = reporter.mDocument;
				contentWidth = 0;
				section = null;
				if (document != null)
				{
					contentWidth = (float)document.DefaultPageSetup.PageWidth.Point - (float)document.DefaultPageSetup.LeftMargin.Point -
					      (float)document.DefaultPageSetup.RightMargin.Point;
					section = document.LastSection;
				}
				// The footer mirrors the header steps, except that its replacer and loaded
				// sections are placed at the current end of the replacer list.
				if (reporter.Footer != null && document != null)
				{
					MigraDocCore.DocumentObjectModel.Tables.Table table = reporter.Footer.GetAsTable(contentWidth, true, true);
					if (table != null)
					{
						section.Add(table);
					}
					else
					{
						MigraDocCore.DocumentObjectModel.Paragraph paragraph = section.AddParagraph();
						Font fon3 = new Font("Arial", 1);
						paragraph.Format.Font = fon3;
					}
					StringReplacer rp = new StringReplacer();
					rp.HasSection = true;
					rp.Name = FooterSectionName;
					InsertReplacer(mReplacers.Count, rp);
				}

				reporter.RenderRTF(ms);
				byte[] arr = ms.ToArray();

				using (MemoryStream mreps = new MemoryStream(arr))
				{
					isHeaderOrFooter = true;
					LoadPreviewSection(mreps, FooterSectionName, mReplacers.Count, CalcNotePage.FullDoc);
					mreps.Seek(0, SeekOrigin.Begin);
					LoadPreviewSection(mreps, FooterSectionName, mReplacers.Count, CalcNotePage.SimpleDoc);
				}
			}
			isHeaderOrFooter = false;

			System.Windows.Documents.Section footerSection;
			if (FlowDocumentExtentions.ContainSection(CalcNotePage.FullDoc.Blocks, FooterSectionName, out footerSection))
			{
				Image[] img = footerSection.Blocks.Images();
				for (int i = 0; i < img.Length; i++)
				{
					Image im = img[i];
					im.Tag = LogoName;
				}
			}

			if (reporter != null)
			{
				reporter.mDocument.DefaultPageSetup.PageHeight = un;
				reporter.mDocument.DefaultPageSetup.PageWidth = un1;
			}
            IsPersonalisationChanged = false;
        }

		/// <summary>
		/// Replaces all replacers and both documents' content from a saved stream, matching each
		/// loaded section to a replacer from the given collection by name.
		/// </summary>
		public override void LoadNotes(Stream stream, ObservableCollection<StringReplacer> replacers)
		{
			if (stream == null)
			{
				return;
			}

			// Creates the full and simple documents if either is missing, since both are filled
			// below.
			if (CalcNotePage.FullDoc == null || CalcNotePage.SimpleDoc == null)
			{
				CalcNotePage.CheckFullSimpleMode();
			}

			RemoveAllReplacers();

			using (BinaryReader br = new BinaryReader(stream))
			{
				// Stream layout: an Int64 length and that many bytes of serialized section
				// metadata, then, for full and simple mode in turn, an Int64 length and a XAML
				// package of that size.
				long lSize = br.ReadInt64();
				byte[] buffer = new byte[lSize];
				int bytesRead = br.Read(buffer, 0, (int)lSize);
                ObservableCollection<SectionInfo> metaInfo = null;
				using (MemoryStream ms = new MemoryStream(buffer))
				{
					BinaryFormatter bf = new BinaryFormatter { Binder = new SectionInfoBinder() };
					metaInfo = (ObservableCollection<SectionInfo>) bf.Deserialize(ms);
				}

				bool isFullModeStart = CalcNotePage.IsFullMode;

				// Pass 0 loads full mode and pass 1 loads simple mode; switching modes makes the
				// rich text box show the document to fill.
				for (int i = 0; i < 2; i++)
				{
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

					// The range spans the whole document, so loading into it replaces all existing
					// content.
					TextRange tr = new TextRange(CalcNotePage.richTextBox1.Document.ContentStart, CalcNotePage.richTextBox1.Document.ContentEnd);
					
					lSize = br.ReadInt64();

					// A zero length means nothing was saved for this mode, and its document keeps
					// its current content.
					if (lSize == 0)
					{
						continue;
					}

					buffer = new byte[lSize];
					bytesRead = br.Read(buffer, 0, (int)lSize);
					
					using (MemoryStream ms = new MemoryStream(buffer))
					{
						tr.Load(ms, DataFormats.XamlPackage);
					}

					System.Windows.Documents.Section[] sections = CalcNotePage.richTextBox1.Document.Blocks.Sections();

					// Two unnamed metadata entries are taken to be the header and the footer.
					if (metaInfo.Count == 2)
					{
						if (metaInfo[0].Name == null && metaInfo[1].Name == null)
						{
							metaInfo[0].Name = HeaderSectionName;
							metaInfo[1].Name = FooterSectionName;
						}
					}

					// Sections are paired with metadata by position only when the counts are
					// equal; otherwise the document is emptied.
					if (metaInfo != null && sections.GetLength(0) == metaInfo.Count)
					{
						int count = sections.GetLength(0);
						for (int j = 0; j < count; j++)
						{
							string name = metaInfo[j].Name;

							sections[j].Tag = name;
							sections[j].MouseEnter += MouseUnderSection;
							sections[j].MouseLeave += MouseLeaveSection;
							sections[j].MouseDown += MouseDownSection;
							sections[j].Style =
								CalcNotePage.Resources["styleSection"] as
									System.Windows.Style;

							// Replacers are built only in the full-mode pass, so each section adds
							// exactly one replacer.
							if (i == 0)
							{
								bool findReplacerByName = false;
								StringReplacer rp = null;
								if (replacers != null && replacers.Count > 0)
								{
									// The first replacer with a matching name wins; a null name
									// matches a replacer whose name is also null.
									for (int k = 0; k < replacers.Count; k++)
									{
										if (replacers[k] != null && replacers[k].Name == name)
										{
											findReplacerByName = true;
											rp = replacers[k];
											break;
										}
									}
								}

							    if (findReplacerByName)
							    {
							        rp.HasSection = true;
							        mReplacers.Add(rp);
							        Image[] img = sections[j].Blocks.Images();

							        if (metaInfo[j].Images != null)
							        {
							            // Image names are applied by position only when the image
							            // count matches the stored list. Every image except the
							            // static one is stored in the image store and registered
							            // on the replacer.
							            if (img.Length == metaInfo[j].Images.Count)
							            {
							                int l2 = img.Length;

							                for (int k = 0; k < l2; k++)
							                {
							                    string imgname = metaInfo[j].Images[k];
							                    img[k].Tag = imgname;

							                    if (imgname != CallbackParser.StaticImage)
							                    {
							                        byte[] bb = ImageToByteArray(img[k]);
							                        rp.AddReplacementImage(imgname, ImageStore.PutImage(bb));
							                    }
							                }
							            }
							        }
							    }
							    else
							    {
							        // With no matching replacer, the first section becomes the
							        // header and the last the footer. Middle sections keep their
							        // metadata name.
							        if (j == 0) name = HeaderSectionName;
							        else if (j == count - 1) name = FooterSectionName;

							        StringReplacer rpp = new StringReplacer();
							        rpp.HasSection = true;
							        rpp.Name = name;
							        mReplacers.Add(rpp);
							        Image[] img = sections[j].Blocks.Images();
							        foreach (Image im in img)
							        {
							            im.Tag = LogoName;
							        }
							    }
							}
						}
					}
					else
					{
						CalcNotePage.richTextBox1.Document.Blocks.Clear();
					}
				}

				// After pass 1 the page is in simple mode; this switches the view back to full if
				// the load started there.
				if (isFullModeStart)
				{
					CalcNotePage.radioButton1.IsChecked = true;
					CalcNotePage.radioButton2.IsChecked = false;
					CalcNotePage.CheckFullSimpleMode();
				}
			}
			// Leaves the header section as the current block after loading.
			SetCurrentBlock(HeaderSectionName);
		}
	}
}
