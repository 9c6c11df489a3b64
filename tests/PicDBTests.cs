/*
 * Drives a PicDB control inside a real shown form, binding it to an in-memory DataSet whose rows
 * hold pictures as byte arrays, then checks its thumbnails, tooltip, events, toolbar, scrolling
 * and property converters. Each test calls Show, which sets the data source and field names, shows
 * the form and pumps messages until the thumbnail panel holds one child per row, because results
 * arrive after a load finishes rather than at once. Internals are reached by name: child controls
 * through ControlCollection indexers, fields and On... methods by reflection.
 */
namespace PicDB.Tests {
    //each job of PicDB, through a real control hosted in a shown form as the example hosts it
    public class PicDBTests : System.IDisposable {
        /// <summary>
        /// xUnit builds a fresh instance for each test and calls Dispose after it, so every test
        /// gets its own form and control.
        /// </summary>
        private System.Windows.Forms.Form form = new System.Windows.Forms.Form();
        private global::PicDB.PicDB picDB = new global::PicDB.PicDB();

        public PicDBTests() {
            // The layout and wrap positions asserted later depend on this 400 pixel width, which
            // the docked control takes over.
            this.form.ClientSize = new System.Drawing.Size(400, 400);
            this.picDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.form.Controls.Add(this.picDB);
            // An Invalidate makes the control reload, so this gives the first load the same start
            // the example uses.
            this.form.Shown += (sender, e) => this.picDB.Invalidate();
        }

        public void Dispose() {
            //let a load that is still running hand its pictures over before the form goes
            this.WaitFor(() => false, 300);
            // Disposing the form also disposes its child controls, the PicDB among them.
            this.form.Dispose();
        }

        /// <summary>
        /// Encodes a blank bitmap of the given size and format, giving bytes like those a database
        /// column would hold; ToArray copies them out before the stream is disposed.
        /// </summary>
        private static byte[] Picture(int width, int height, System.Drawing.Imaging.ImageFormat format) {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        //a wide PNG, a tall JPEG and a row of bytes that are no picture
        private static readonly byte[][] Pictures = {
            Picture(320, 160, System.Drawing.Imaging.ImageFormat.Png),
            Picture(100, 200, System.Drawing.Imaging.ImageFormat.Jpeg),
            System.Text.Encoding.ASCII.GetBytes("not a picture") };

        /// <summary>
        /// Row i gets Id i and Title "picture i", so the table has one byte[] column and two others
        /// for the converter test to tell apart.
        /// </summary>
        private static System.Windows.Forms.BindingSource Bind(params byte[][] pictures) {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            System.Data.DataTable table = dataSet.Tables.Add("Pictures");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Picture", typeof(byte[]));
            for (int i = 0; i < pictures.Length; i++) {
                table.Rows.Add(i, "picture " + i, pictures[i]);
            }
            return new System.Windows.Forms.BindingSource(dataSet, "Pictures");
        }

        /// <summary>
        /// The data source is set before the field names because names set with no source are not
        /// kept, as the property grid test shows. If the count is not reached in 10 seconds,
        /// WaitFor just returns and the asserts that follow fail.
        /// </summary>
        private void Show(params byte[][] pictures) {
            this.picDB.DataSource = Bind(pictures);
            this.picDB.PicFieldName = "Picture";
            this.picDB.PicTitleFieldName = "Title";
            this.form.Show();
            this.WaitFor(() => this.Thumbnails.Count == pictures.Length, 10000);
        }

        /// <summary>
        /// DoEvents runs queued UI work, such as paints and a load handing its pictures over, on
        /// this thread between polls. It returns on success or timeout without throwing, so
        /// WaitFor(() =&gt; false, n) simply pumps for n milliseconds.
        /// </summary>
        private void WaitFor(System.Func<bool> done, int milliseconds) {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds) {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private System.Windows.Forms.Control.ControlCollection Thumbnails {
            // Thumbnails are the children of the panel named pnlPictures.
            get { return this.picDB.Controls["pnlPictures"].Controls; }
        }

        private System.Windows.Forms.PictureBox Thumbnail(int index) {
            return (System.Windows.Forms.PictureBox)this.Thumbnails[index];
        }

        //index of the one sunken thumbnail
        private int Selected() {
            // Selection shows as a Fixed3D border, and Assert.Single fails unless exactly one
            // thumbnail has it.
            System.Collections.Generic.List<int> sunken = new System.Collections.Generic.List<int>();
            for (int i = 0; i < this.Thumbnails.Count; i++) {
                if (this.Thumbnail(i).BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D) {
                    sunken.Add(i);
                }
            }
            return Xunit.Assert.Single(sunken);
        }

        //raises an event as the control's own On... method does
        private static void Raise(object control, string method, System.EventArgs e) {
            // The method is found by name and by the exact runtime type of e, so a
            // ToolBarButtonClickEventArgs finds OnButtonClick, and no real mouse input is needed.
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        private static object Field(object owner, string name) {
            // Reads a public or non-public instance field, such as the private tooltip or the
            // fields of the click event's arguments.
            return owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
        }

        [Xunit.Fact]
        public void ShowsOneScaledThumbnailEachRowAtTheDefaultSizes() {
            this.Show(Pictures);

            //scaled into the default 80 x 120 with the aspect kept
            Xunit.Assert.Equal(new System.Drawing.Size(80, 40), this.Thumbnail(0).Image.Size);
            // Each picture is scaled by the smaller of the two ratios: 320 x 160 by min(80/320,
            // 120/160) = 0.25 to 80 x 40, and 100 x 200 by min(0.8, 0.6) = 0.6 to 60 x 120.
            Xunit.Assert.Equal(new System.Drawing.Size(60, 120), this.Thumbnail(1).Image.Size);
            // Bytes that are no picture still get a thumbnail, with no image and a plain border.
            Xunit.Assert.Null(this.Thumbnail(2).Image);
            Xunit.Assert.Equal(System.Windows.Forms.BorderStyle.FixedSingle, this.Thumbnail(2).BorderStyle);
            // The tooltip text is the row's value in the PicTitleFieldName column.
            System.Windows.Forms.ToolTip toolTip = (System.Windows.Forms.ToolTip)Field(this.picDB, "toolTipImage");
            Xunit.Assert.Equal("picture 1", toolTip.GetToolTip(this.Thumbnail(1)));

            //Dimension and Spacing lay them out, wrapped at the control's width
            Xunit.Assert.Equal(new System.Drawing.Point(5, 5), this.Thumbnail(0).Location);
            // Only two thumbnails fit across 400 pixels, so the third wraps to a second row back
            // at x 5.
            Xunit.Assert.Equal(new System.Drawing.Point(151, 5), this.Thumbnail(1).Location);
            Xunit.Assert.Equal(new System.Drawing.Point(5, 205), this.Thumbnail(2).Location);

            //a reload disposes every old thumbnail with its scaled picture
            System.Windows.Forms.PictureBox old = this.Thumbnail(1);
            // The old image is kept so its disposal can be checked once the reload has replaced
            // it.
            System.Drawing.Image oldImage = old.Image;
            this.picDB.Invalidate();
            // The count alone is already 3, so the wait is also for a new PictureBox at index 1.
            this.WaitFor(() => this.Thumbnails.Count == 3 && this.Thumbnail(1) != old, 10000);
            Xunit.Assert.True(old.IsDisposed);
            // A disposed System.Drawing image throws ArgumentException when its properties are
            // read.
            Xunit.Assert.Throws<System.ArgumentException>(() => oldImage.Width);

            // With an empty picture field name, a reload shows no thumbnails.
            this.picDB.PicFieldName = "";
            this.picDB.Invalidate();
            this.WaitFor(() => this.Thumbnails.Count == 0, 10000);
            Xunit.Assert.Empty(this.Thumbnails);
        }

        [Xunit.Fact]
        public void OffersTheTablesColumnsInThePropertyGrid() {
            // There is no data source yet, so these names are not kept and both read back empty.
            this.picDB.PicFieldName = "Picture";
            this.picDB.PicTitleFieldName = "Title";
            Xunit.Assert.Equal("", this.picDB.PicFieldName);
            Xunit.Assert.Equal("", this.picDB.PicTitleFieldName);

            this.Show(Pictures);
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(this.picDB);
            // Only the byte[] column is offered for pictures, and the two other columns for
            // titles.
            Xunit.Assert.Equal(new object[] { "Picture" }, properties["PicFieldName"].Converter.GetStandardValues());
            Xunit.Assert.Equal(new object[] { "Id", "Title" }, properties["PicTitleFieldName"].Converter.GetStandardValues());
            Xunit.Assert.Equal("Picture", this.picDB.PicFieldName);
        }

        [Xunit.Fact]
        public void ClickSelectsAPictureAndRaisesClick() {
            this.Show(Pictures);
            System.EventArgs clicked = null;
            this.picDB.Click += (sender, e) => clicked = e;

            // The second click moves the selection, leaving thumbnail 0 unselected.
            Raise(this.Thumbnail(0), "OnClick", System.EventArgs.Empty);
            Raise(this.Thumbnail(1), "OnClick", System.EventArgs.Empty);

            Xunit.Assert.Equal(1, this.Selected());
            Xunit.Assert.Equal("1", Field(clicked, "imgName"));
            // The arguments carry the same scaled image that the thumbnail shows.
            Xunit.Assert.Same(this.Thumbnail(1).Image, Field(clicked, "Image"));
        }

        [Xunit.Fact]
        public void DoubleClickShowsThePictureAtFullSize() {
            this.Show(Pictures);
            bool doubleClicked = false;
            this.picDB.DoubleClick += (sender, e) => doubleClicked = true;
            System.Drawing.Size shown = System.Drawing.Size.Empty;
            // The timer ticks on the UI thread while the viewer window is open, records the image
            // size of that window's first control and closes it. Since the timer is disposed right
            // after OnDoubleClick returns, a size is recorded only if the window opens and closes
            // before then.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) => {
                foreach (System.Windows.Forms.Form open in System.Windows.Forms.Application.OpenForms) {
                    if (open != this.form) {
                        timer.Stop();
                        shown = ((System.Windows.Forms.PictureBox)open.Controls[0]).Image.Size;
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();

            //a double click clicks first
            Raise(this.Thumbnail(1), "OnClick", System.EventArgs.Empty);
            Raise(this.Thumbnail(1), "OnDoubleClick", System.EventArgs.Empty);
            timer.Dispose();

            // The full 100 x 200 picture is shown, not the 60 x 120 thumbnail.
            Xunit.Assert.Equal(new System.Drawing.Size(100, 200), shown);
            Xunit.Assert.True(doubleClicked);
        }

        [Xunit.Fact]
        public void ToolbarMovesTheSelection() {
            System.Windows.Forms.ToolBar toolBar = (System.Windows.Forms.ToolBar)this.picDB.Controls["pnToolBar"].Controls["toolBar"];
            // Presses the toolbar button at the given index through OnButtonClick.
            System.Action<int> press = (button) => Raise(toolBar, "OnButtonClick", new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar.Buttons[button]));
            const int previous = 0, next = 1, first = 2, last = 3;

            //Previous on the only picture keeps it
            this.Show(Pictures[0]);
            // With one picture, neither Next nor Previous moves the selection off index 0.
            press(next);
            press(previous);
            Xunit.Assert.Equal(0, this.Selected());

            this.picDB.Invalidate();
            this.Show(Pictures);
            press(next);
            Xunit.Assert.Equal(1, this.Selected());
            press(last);
            Xunit.Assert.Equal(2, this.Selected());
            press(previous);
            Xunit.Assert.Equal(1, this.Selected());
            press(first);
            Xunit.Assert.Equal(0, this.Selected());

            //the picture that First or Last reaches is the one a click unselects
            press(last);
            // Toolbar and clicks share one selection, so the click on thumbnail 1 leaves the
            // thumbnail that Last reached unselected.
            Raise(this.Thumbnail(1), "OnClick", System.EventArgs.Empty);
            Xunit.Assert.Equal(1, this.Selected());
            press(first);
            Raise(this.Thumbnail(2), "OnClick", System.EventArgs.Empty);
            Xunit.Assert.Equal(2, this.Selected());

            //a button pressed while a reload runs moves among the pictures shown
            this.picDB.Refresh();
            System.Threading.Thread.Sleep(200);
            press(first);
            this.WaitFor(() => false, 300);
            Xunit.Assert.Equal(0, this.Selected());

            //a table that shrank keeps the selection on its last picture
            press(last);
            this.picDB.Invalidate();
            // Index 2 is past the end of a two-row table, so the selection ends on index 1.
            this.Show(Pictures[0], Pictures[1]);
            Xunit.Assert.Equal(1, this.Selected());
        }

        [Xunit.Fact]
        public void MouseWheelScrollsThePictures() {
            // A taller form still cannot hold three rows of thumbnails, so the panel has a scroll
            // range.
            this.form.ClientSize = new System.Drawing.Size(400, 540);
            this.Show(Pictures[0], Pictures[0], Pictures[0], Pictures[0], Pictures[0], Pictures[0]);
            // A delta of 120 is one wheel notch, and a negative delta scrolls down.
            System.Action<int> wheel = (delta) => Raise(this.picDB, "OnMouseWheel", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, delta));

            wheel(-120);
            // One notch moves the thumbnails by 10 pixels, from 5 to -5.
            Xunit.Assert.Equal(-5, this.Thumbnail(0).Top);
            wheel(120);
            Xunit.Assert.Equal(5, this.Thumbnail(0).Top);

            //down to the end of the scroll range, and no further
            for (int i = 0; i < 60; i++) {
                wheel(-120);
            }
            // Sixty notches run past the end, and the offset stops at the panel's
            // VerticalScroll.Maximum.
            Xunit.Assert.Equal(5 - ((System.Windows.Forms.Panel)this.picDB.Controls["pnlPictures"]).VerticalScroll.Maximum, this.Thumbnail(0).Top);
        }

        [Xunit.Fact]
        public void ToolboxBitmapLoads() {
            // The attribute is read through TypeDescriptor, and GetImage must load a 16 x 16 image
            // for it.
            System.Drawing.ToolboxBitmapAttribute attribute = (System.Drawing.ToolboxBitmapAttribute)System.ComponentModel.TypeDescriptor.GetAttributes(this.picDB)[typeof(System.Drawing.ToolboxBitmapAttribute)];
            Xunit.Assert.Equal(new System.Drawing.Size(16, 16), attribute.GetImage(this.picDB).Size);
        }
    }
}
