/*
 * Shows a passage plan's PDF report as page images and lets the user save the PDF or print it. The
 * constructor opens the PDF bytes only to count pages. A background task then renders each page to
 * PNG at 300 dpi and posts each result to the UI dispatcher, which fills _pages and raises
 * ActiveImage when the selected page arrives. ActiveImage decodes the selected page's PNG on every
 * read and updates IsRendering as a side effect. Printing waits until _isEverythingRendered is
 * set, then sends the stored PNGs to an XPS writer through the nested paginator, whose last-page
 * request clears IsPrinting.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Printing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Xps;
using Microsoft.Win32;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using Syncfusion.Pdf.Parsing;

namespace ZalroVan.UI.Models
{
    internal class PassagePlanDetailsViewModel : PassagePlanInfoViewModel
    {
        private readonly BL.Routes.IPassagePlan _passagePlan;
        /// <summary>
        /// One slot per PDF page, indexed like the PDF; a slot stays null until its PNG has been
        /// posted back on the UI thread, so a null slot means the page is not rendered yet or
        /// rendering failed.
        /// </summary>
        private readonly ReportPage[] _pages;
        /// <summary>
        /// Volatile because the dispatcher, the render task and Print's polling task all read or
        /// write it; once true, ActiveImage stops reporting IsRendering and a waiting Print
        /// proceeds.
        /// </summary>
        private volatile bool _isEverythingRendered;

        public PassagePlanDetailsViewModel(BL.Routes.IPassagePlan passagePlan) : base(new BL.Routes.PassagePlanModel(passagePlan))
        {
            _passagePlan = passagePlan;

            // Both commands are enabled only when the plan carries PDF bytes; without them there
            // is nothing to save or print.
            SaveToFileCommand = new DelegateCommand(SaveToFile, o => _passagePlan.SerializedToPdfData != null);
            PrintCommand = new DelegateCommand(Print, o => _passagePlan.SerializedToPdfData != null);

            // No PDF data means no pages and no rendering, and _isEverythingRendered stays false.
            if (_passagePlan.SerializedToPdfData == null)
            {
                _pages = new ReportPage[0];
                return;
            }

            try
            {
                // The document is opened here only to size _pages and is disposed at once;
                // RenderData opens its own copy from the same bytes.
                using (PdfLoadedDocument document = new PdfLoadedDocument(_passagePlan.SerializedToPdfData))
                {
                    _pages = new ReportPage[document.Pages.Count];
                }

                // A render failure is swallowed inside RenderData. In that case the missing pages
                // keep ActiveImage returning null, with IsRendering false once the failure is
                // recorded.
                Task.Run(RenderData);
            }
            catch (Exception)
            {
                // A PDF that cannot be opened is treated as a finished render with zero pages, so
                // a later Print does not wait forever and instead reports that pages are not
                // available.
                _pages = new ReportPage[0];
                _isEverythingRendered = true;
            }
        }

        public ICommand SaveToFileCommand { get; private set; }
        public ICommand PrintCommand { get; private set; }

        public Window OwnerWindow { get; set; }

        public int PageCount
        {
            get { return _pages.Length; }
        }

        private bool _isRendering;
        public bool IsRendering
        {
            get { return _isRendering; }
            set
            {
                if (_isRendering != value)
                {
                    _isRendering = value;
                    RaisePropertyChanged("IsRendering");
                }
            }
        }

        private bool _isSaving;
        public bool IsSaving
        {
            get { return _isSaving; }
            set
            {
                if (_isSaving != value)
                {
                    _isSaving = value;
                    RaisePropertyChanged("IsSaving");
                }
            }
        }

        private bool _isPrinting;
        public bool IsPrinting
        {
            get { return _isPrinting; }
            set
            {
                if (_isPrinting != value)
                {
                    _isPrinting = value;
                    RaisePropertyChanged("IsPrinting");
                }
            }
        }

        /// <summary>
        /// Zero-based page index chosen by the view; values outside 0..PageCount-1 make ActiveImage
        /// return null.
        /// </summary>
        private int _activeCorrectionImageIndex;
        public int ActiveCorrectionImageIndex
        {
            get { return _activeCorrectionImageIndex; }
            set
            {
                if (_activeCorrectionImageIndex == value)
                {
                    return;
                }

                _activeCorrectionImageIndex = value;
                RaisePropertyChanged("ActiveCorrectionImageIndex");
                // ActiveImage depends on this index, so the view is told to re-read it too.
                RaisePropertyChanged("ActiveImage");
            }
        }

        public BitmapSource ActiveImage
        {
            get
            {
                // Missing data or an out-of-range index is a final state, so the busy indicator is
                // cleared rather than left spinning.
                if (_passagePlan.SerializedToPdfData == null ||
                    ActiveCorrectionImageIndex < 0 ||
                    _pages.Length <= ActiveCorrectionImageIndex)
                {
                    IsRendering = false;
                    return null;
                }

                try
                {
                    if (_pages[ActiveCorrectionImageIndex] != null && _pages[ActiveCorrectionImageIndex].Image != null)
                    {
                        // A new frozen bitmap is decoded from the stored PNG bytes on every read;
                        // freezing makes it read-only so WPF can use it outside the thread that
                        // built it.
                        BitmapImage bitmapImage = new BitmapImage();
                        bitmapImage.BeginInit();
                        bitmapImage.StreamSource = new MemoryStream(_pages[ActiveCorrectionImageIndex].Image);
                        bitmapImage.EndInit();
                        bitmapImage.Freeze();

                        IsRendering = false;

                        return bitmapImage;
                    }

                    // The page has no image yet: the view shows as busy while rendering is still
                    // running, and as idle once rendering has finished or failed with this page
                    // missing.
                    IsRendering = !_isEverythingRendered;

                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        private void RenderData()
        {
            // Rendering runs off the UI thread; only the writes to _pages and the change
            // notifications are marshalled back through the dispatcher.
            new Task(() =>
            {
                try
                {
                    using (PdfLoadedDocument document = new PdfLoadedDocument(_passagePlan.SerializedToPdfData))
                    {
                        for (int i = 0; i < _pages.Length; i++)
                        {
                            // Pages are rendered in order at 300 dpi horizontally and vertically,
                            // then stored as PNG bytes.
                            using (System.Drawing.Bitmap bitmap = document.ExportAsImage(i, 300f, 300f))
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                                memoryStream.Seek(0, SeekOrigin.Begin);
                                byte[] data = memoryStream.ToArray();

                                // The loop variable is shared across iterations in C#, so each
                                // queued callback needs its own copy of the index.
                                int pageIndex = i;

                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    _pages[pageIndex] = new ReportPage { Image = data };

                                    if (ActiveCorrectionImageIndex == pageIndex)
                                    {
                                        RaisePropertyChanged("ActiveImage");
                                    }

                                    // Callbacks run in the order they were queued, so when the
                                    // last page's callback runs, every earlier page slot has
                                    // already been filled.
                                    if (pageIndex + 1 == _pages.Length)
                                    {
                                        _isEverythingRendered = true;
                                    }
                                }));
                            }
                        }

                        // With zero pages no callback is queued, so the flag is set here directly.
                        if (_pages.Length == 0)
                        {
                            _isEverythingRendered = true;
                        }
                    }
                }
                catch (Exception)
                {
                    // On a failure partway through, pages rendered before it remain, later ones
                    // stay null, and the view re-reads ActiveImage so IsRendering becomes false.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _isEverythingRendered = true;
                        RaisePropertyChanged("ActiveImage");
                    }));
                }
            }).Start();
        }

        private void SaveToFile(object obj)
        {
            SaveFileDialog saveDialog = new SaveFileDialog
            {
                Title = "Choose file name",
                AddExtension = true,
                DefaultExt = ".pdf",
                Filter = "pdf-files (*.pdf)|*.pdf",
                OverwritePrompt = true
            };

            // Cancelling the dialog leaves IsSaving untouched and writes nothing.
            if (saveDialog.ShowDialog() != true)
            {
                return;
            }

            string filePath = saveDialog.FileName;

            IsSaving = true;
            new Task(() =>
            {
                try
                {
                    // FileMode.Create replaces an existing file, which the dialog's overwrite
                    // prompt has already confirmed.
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        fileStream.Write(_passagePlan.SerializedToPdfData, 0, _passagePlan.SerializedToPdfData.Length);
                    }

                    MessageBoxEx.ShowDialog(string.Format("Passage Plan report has been saved successfully to {0}", filePath), "Succeeded", MessageBoxEx.MessageBoxExButton.Ok,
                        MessageBoxEx.IconType.None);
                }
                catch (Exception ex)
                {
                    MessageBoxEx.ShowDialog(string.Format("Failed to save the Passage Plan report to file {0} : {1}", filePath, ex.Message), "Error", MessageBoxEx.MessageBoxExButton.Ok,
                        MessageBoxEx.IconType.Error);
                }
                finally
                {
                    // Cleared in finally so the saving indicator ends on both success and error.
                    IsSaving = false;
                }
            }).Start();
        }

        private void Print(object obj)
        {
            IsPrinting = true;

            // Printing needs every page image, so until rendering ends a background task polls the
            // flag every 100 ms and then calls Print again on the dispatcher; IsPrinting stays
            // true while it waits.
            if (!_isEverythingRendered)
            {
                Task.Run(() =>
                {
                    do
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(100));
                    } while (!_isEverythingRendered);

                    Dispatcher reportDispatcher = Application.Current.Dispatcher;
                    if (reportDispatcher != null)
                    {
                        reportDispatcher.BeginInvoke(new Action(() => Print(null)));
                    }
                });

                return;
            }

            try
            {
                // Covers an empty report and a render that stopped partway; the throw is caught
                // below and shown as a print error.
                if (_pages.Length == 0 || _pages.Any(page => page == null))
                {
                    throw new InvalidOperationException("Passage Plan report pages are not available");
                }

                string documentName = "Passage Plan";

                PrintDialog printDialog = new PrintDialog();

                Window prevMainWindow = Application.Current.MainWindow;
                bool? printResult;
                try
                {
                    // OwnerWindow is made the application's main window only while the dialog is
                    // open, and the previous main window is restored even if ShowDialog throws.
                    Application.Current.MainWindow = OwnerWindow;
                    printResult = printDialog.ShowDialog();
                }
                finally
                {
                    Application.Current.MainWindow = prevMainWindow;
                }

                if (printResult != true)
                {
                    IsPrinting = false;
                    return;
                }

                PrintQueue printQueue = printDialog.PrintQueue;
                printQueue.CurrentJobSettings.Description = documentName;

                XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(printQueue);

                // The paginator gets the live page array and a callback that ends the printing
                // state; the page size is the printer's printable area chosen in the dialog.
                DocumentPaginator paginator = new PassagePlanPaginator(_pages, () => IsPrinting = false)
                {
                    PageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight)
                };

                // WriteAsync returns at once, so IsPrinting is cleared by the paginator's callback
                // rather than here.
                writer.WriteAsync(paginator);
            }
            catch (Exception ex)
            {
                IsPrinting = false;
                Logger.Log(Logger.LoggingType.Error, "[PassagePlanDetailsViewModel.Print]", string.Empty, ex);

                MessageBoxEx.ShowDialog("Error occured while printing", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
            }
        }

        private class ReportPage
        {
            public byte[] Image { get; set; }
        }

        private class PassagePlanPaginator : DocumentPaginator
        {
            private readonly ReportPage[] _pages;
            private readonly Action _postPrintAction;

            public PassagePlanPaginator(ReportPage[] pages, Action postPrintAction)
            {
                _pages = pages;
                _postPrintAction = postPrintAction;
            }

            /// <summary>
            /// Builds one printed page from a stored PNG; on any error it logs and returns null for
            /// that page.
            /// </summary>
            public override DocumentPage GetPage(int pageNumber)
            {
                try
                {
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = new MemoryStream(_pages[pageNumber].Image);
                    bitmapImage.EndInit();
                    bitmapImage.Freeze();

                    // Pages were exported at 300 dpi, and 300 × 0.32 = 96, so each inch of the PDF
                    // page becomes 96 WPF units; for example, a 2480-pixel-wide page becomes 793.6
                    // units wide.
                    double scaleRatio = 0.32;
                    Image image = new Image
                    {
                        Source = bitmapImage,
                        Stretch = Stretch.Uniform,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = VerticalAlignment.Top
                    };

                    double width = bitmapImage.PixelWidth * scaleRatio;
                    double height = bitmapImage.PixelHeight * scaleRatio;

                    image.Width = width;
                    image.Height = height;
                    image.Margin = new Thickness(0, 0, 0, 0);

                    image.Measure(new Size(width, height));
                    var pageSize = new Size(width, height);

                    // Rotates when the printable area and the image differ in orientation. For
                    // example, an 800×600 image on a portrait area is turned 90° clockwise, which
                    // maps x into -600..0; the 600-unit shift moves it back to 0..600, and the
                    // page size becomes 600×800.
                    if ((PageSize.Width < PageSize.Height) != (pageSize.Width < pageSize.Height))
                    {
                        image.RenderTransform = new TransformGroup
                        {
                            Children = new TransformCollection
                            {
                                new RotateTransform(90),
                                new TranslateTransform(pageSize.Height, 0)
                            }
                        };

                        image.Arrange(new Rect(pageSize));
                        pageSize = new Size(pageSize.Height, pageSize.Width);
                    }
                    else
                    {
                        image.Arrange(new Rect(pageSize));
                    }

                    DocumentPage result = new DocumentPage(image, pageSize, new Rect(pageSize), new Rect(pageSize));

                    // The printing state ends when the last page is requested, not when the
                    // printer finishes the job.
                    if (_postPrintAction != null && (_pages.Length - 1) == pageNumber)
                    {
                        _postPrintAction();
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[PassagePlanDetailsViewModel.PassagePlanPaginator.GetPage]", string.Format("Page {0}", pageNumber), ex);
                    return null;
                }
            }

            public override bool IsPageCountValid
            {
                // An empty array reports its count as not yet valid.
                get { return _pages.Length > 0; }
            }

            public override int PageCount
            {
                get { return _pages.Length; }
            }

            public override Size PageSize { get; set; }

            public override IDocumentPaginatorSource Source
            {
                get { return null; }
            }
        }
    }
}
