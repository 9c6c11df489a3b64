namespace PicDB {
    [System.Drawing.ToolboxBitmap(typeof(PicDB), "_PicDB.bmp")]
    public class PicDB : System.Windows.Forms.UserControl {
        
        private System.ComponentModel.IContainer components;
        
        private int dimension = 100;
        private int indexOfImage;
        private int spacing = 80;
        private System.Windows.Forms.Panel pnlPictures;
        private System.Data.DataSet dataset;
        private System.Data.DataColumnCollection dataColumn;
        private System.Windows.Forms.BindingSource bindingSource;
        private int iconHeight = 120;
        private int iconWidth = 80;
        private int ControlColumn;
        private System.Windows.Forms.ToolTip toolTipImage;
        private System.Windows.Forms.Panel pnToolBar;
        private System.Windows.Forms.ToolBar toolBar;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.ToolBarButton tbntPrior;
        private System.Windows.Forms.ToolBarButton tbntNext;
        private System.Windows.Forms.ToolBarButton tbntFirst;
        private System.Windows.Forms.ToolBarButton tbntLast;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        //add events
        private delegate void PictureSelectedDelegate(object sender, PictureSelectedEventArgs e);
        private PictureSelectedDelegate pictureSelectedHandler;

        //default 5 px
        private int border = 5;

        //Create collection of images to store loaded pictures
        private System.Collections.ArrayList images = new System.Collections.ArrayList();

        //Create collection of images to store exPictures
        private System.Collections.ArrayList exImages = new System.Collections.ArrayList();

        //use exPictureBox for selected
        private exPictureBox picSelected;

        //for store Picture Field name of database
        private string FieldName;
        private string FieldNameTitle;

        //Declare some container to hold images and titles
        private string imageTitle = "";

        //Declare position
        private int pos;

        //trap the events
        private event PictureSelectedDelegate PictureSelected {
            add {
                this.pictureSelectedHandler = ((PictureSelectedDelegate)(System.Delegate.Combine(this.pictureSelectedHandler, value)));
            }
            remove {
                this.pictureSelectedHandler = ((PictureSelectedDelegate)(System.Delegate.Remove(this.pictureSelectedHandler, value)));
            }
        }

        //mouse selected event
        private void onPicClick(System.Object sender, System.EventArgs e) {
            //unselect previous picture
            if ((sender != this.picSelected) && (this.picSelected != null)) {
                this.picSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }

            //member the new picture as selected
            this.picSelected = ((exPictureBox)(sender));

            //Raise the PictureSelected event and make the border sunken
            this.picSelected.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            PictureSelectedEventArgs imgE = new PictureSelectedEventArgs(this.picSelected.Tag.ToString(), this.picSelected.Image);
            this.indexOfImage = ((int)(System.Convert.ChangeType(this.picSelected.Tag, typeof(int))));
            this.indexOfImage = this.indexOfImage + 1;

            if (this.pictureSelectedHandler != null) {
                this.pictureSelectedHandler(this, imgE);
            }

            this.OnClick(imgE);
        }

        //mouse double click event
        private void onDoubleClick(System.Object sender, System.EventArgs e) {
            if (this.picSelected.Image != null) {
                System.Windows.Forms.Form Form1 = new System.Windows.Forms.Form();
                Form1.Size = new System.Drawing.Size(picSelected.ImageFullSize.Width, picSelected.ImageFullSize.Height + 25);
                System.Windows.Forms.PictureBox pictureBox1 = new System.Windows.Forms.PictureBox();
                pictureBox1.Image = this.picSelected.ImageFullSize;
                pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
                Form1.Controls.Add(pictureBox1);
                Form1.ShowInTaskbar = false;
                Form1.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;

                Form1.ShowDialog();

                this.OnDoubleClick(e);
                Form1.Dispose();
            }

        }

        //exPictureBox class will hold full size image with regular image
        //this is for avoiding full picture display when user resized width andheight of icon
        private class exPictureBox : System.Windows.Forms.PictureBox {
            private System.Drawing.Image img;

            public System.Drawing.Image ImageFullSize {
                get {
                    return this.img;
                }
                set {
                    this.img = value;
                }
            }
        }

        //property for indicate height of image
        [System.ComponentModel.Description("Height of Images.")]
        [System.ComponentModel.DefaultValue(120)]
        [System.ComponentModel.Category("Images")]
        public int IconHeight {
            get {
                return this.iconHeight;
            }
            set {
                this.iconHeight = value;
            }
        }

        //property for indicate width of image
        [System.ComponentModel.Description("Width of Images.")]
        [System.ComponentModel.DefaultValue(80)]
        [System.ComponentModel.Category("Images")]
        [System.ComponentModel.Browsable(true)]
        public int IconWidth {
            get {
                return this.iconWidth;
            }
            set {
                this.iconWidth = value;
            }
        }

        //property for indicate amont between image
        [System.ComponentModel.Description("Dimension amoung Images.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(100)]
        [System.ComponentModel.Category("Images")]
        public int Dimension {
            get {
                return this.dimension;
            }
            set {
                this.dimension = value;
            }
        }

        //property for indicate left margin height of Images
        [System.ComponentModel.Description("Spacing amoung Images.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(80)]
        [System.ComponentModel.Category("Images")]
        public int Spacing {
            get {
                return this.spacing;
            }
            set {
                this.spacing = value;
            }
        }

        //Data Source
        private System.Data.DataSet DataSet {
            get {
                return this.dataset;
            }
            set {
                this.dataset = value;
                if (value != null) {
                    //get all columns and determine its datatype
                    //clear the list box
                    _PicField.Clear();
                    _PicNameField.Clear();
                    for (int i = 0; i <= this.dataset.Tables[0].Columns.Count - 1; i++) {
                        System.Type type = this.dataset.Tables[0].Columns[i].DataType;
                        if (type.FullName == "System.Byte[]") {
                            _PicField.Add(this.dataset.Tables[0].Columns[i].ToString());
                        } else {
                            _PicNameField.Add(this.dataset.Tables[0].Columns[i].ToString());
                        }
                    }
                } else {
                    _PicField.Clear();
                    _PicNameField.Clear();
                }
            }
        }

        private System.Data.DataColumnCollection DataColumn {
            get {
                return this.dataColumn;
            }
            set {
                this.dataColumn = value;
            }
        }

        [System.ComponentModel.Description("Picture field")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.TypeConverter(typeof(PicFieldConverter))]
        public string PicFieldName {
            get {
                string _s = "";
                if (this.FieldName != null) {
                    if (this.DataSet != null) {
                        _s = this.FieldName;
                    } else {
                        _s = "";
                    }
                }
                return _s;
            }
            set {
                this.FieldName = value;
            }
        }

        [System.ComponentModel.Description("Pictures title")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(PicNameFieldConverter))]
        [System.ComponentModel.Category("Data")]
        public string PicTitleFieldName {
            get {
                string _s = "";
                if (this.FieldNameTitle != null) {
                    if (this.DataSet != null) {
                        _s = this.FieldNameTitle;
                    } else {
                        _s = "";
                    }
                }
                return _s;
            }
            set {
                this.FieldNameTitle = value;
            }
        }


        [System.ComponentModel.Description("Pictures's Data Source")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Data")]
        public System.Windows.Forms.BindingSource DataSource {
            get {
                return this.bindingSource;
            }
            set {
                this.bindingSource = value;
                if (value != null) {
                    this.DataSet = ((System.Data.DataSet)(this.bindingSource.DataSource));
                    if (this.DataSet != null) {
                        //store column's type into collection
                        this.DataColumn = this.DataSet.Tables[0].Columns;
                    }
                }
            }
        }

        private void GetImagesDB() {
            lock (this.images) {
                int i = 0;
                System.Drawing.Image image;
                this.images.Clear();
                int cnt;
                try {
                    cnt = this.dataset.Tables[0].Rows.Count;
                } catch {
                    cnt = -1;
                }
                if (cnt > 0) {
                    do {
                        try {
                            image = null;
                            if (this.PicFieldName != "") {
                                byte[] bytes = ((byte[])(this.dataset.Tables[0].Rows[i][this.PicFieldName]));
                                System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes, 0, bytes.Length);
                                //the stream stays open for the image's lifetime, as GDI+ reads it lazily
                                image = System.Drawing.Image.FromStream(stream);

                                if (this.PicTitleFieldName != "") {
                                    this.imageTitle = this.dataset.Tables[0].Rows[i][this.PicTitleFieldName].ToString();
                                } else {
                                    this.imageTitle = "";
                                }

                                this.images.Add(new NamedImage(image, this.imageTitle));
                                i = i + 1;
                            } else {
                                break;
                            }
                        } catch {
                            this.imageTitle = "";
                            this.images.Add(new NamedImage(null, this.imageTitle));
                            i = i + 1;
                        }


                    }
                    while (!(i > cnt - 1));
                }
            }
            this.pnlPictures.Invoke(new System.Windows.Forms.MethodInvoker(this.UpdateDisplay));
        }

        private void GetImages() {
            System.Threading.Thread thr = new System.Threading.Thread(this.GetImagesDB);
            thr.Start();
        }

        private void UpdateDisplay() {
            //exit if nothing to draw
            if (this.IconWidth == 0 || this.IconHeight == 0) {
                return;
            }

            //Anyimages
            this.pnlPictures.SuspendLayout();
            //Dispose of the old display
            foreach (System.Windows.Forms.PictureBox pb in new System.Collections.ArrayList(this.pnlPictures.Controls)) {
                if (pb.Image != null) {
                    pb.Image.Dispose();
                }
                pb.Dispose();
            }
            this.pnlPictures.Controls.Clear();
            this.exImages.Clear();

            //Set some vars for location and dimensioning
            int top = this.border;
            int left = this.border;
            int newWidth = 0;
            int newHeight = 0;
            double scale = 0;
            double xscale = 0;


            int imgRows = 0;

            //Make a picturebox for each image
            lock (this.images) {
                foreach (NamedImage img in this.images) {
                    exPictureBox pic = new exPictureBox();
                    this.ControlColumn = ((int)(System.Math.Floor(((double)((this.Width) / (this.IconWidth + 10))))));

                    //enforce aspect ratio and new size
                    if (img.Image != null) {
                        scale = System.Math.Round(((double)(this.IconHeight) / (double)img.Image.Height), 3);
                        xscale = System.Math.Round(((double)(this.IconWidth) / (double)img.Image.Width), 3);
                        if (scale >= xscale) {
                            scale = xscale;
                        }
                        newWidth = ((int)(System.Math.Ceiling((img.Image.Width * scale))));
                        newHeight = ((int)(System.Math.Ceiling((img.Image.Height * scale))));
                        pic.Image = new System.Drawing.Bitmap(img.Image, new System.Drawing.Size(newWidth, newHeight));
                        pic.ImageFullSize = img.Image;
                    } else {
                        pic.Image = null;
                        pic.ImageFullSize = null;
                    }

                    this.toolTipImage.SetToolTip(pic, img.imgName);
                    //store an icon number
                    pic.Tag = imgRows;
                    imgRows = imgRows + 1;
                    //set size and location which is calculated in above
                    pic.Size = new System.Drawing.Size(this.IconWidth, this.IconHeight);
                    pic.Location = new System.Drawing.Point(left, top);
                    //store border temporarily
                    pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    //add to imageCollection
                    this.exImages.Add(pic);
                    pic.DoubleClick += this.onDoubleClick;
                    pic.Click += this.onPicClick;
                    this.pnlPictures.Controls.Add(pic);
                    //calculate for next icon location
                    left = left + ((int)(System.Math.Ceiling((double)(((this.dimension + this.IconHeight) * this.IconWidth) / this.IconHeight))));
                    if (left + this.spacing + this.border + this.IconWidth > this.Width) {
                        left = this.border;
                        top = top + this.IconHeight + this.spacing;
                    }
                }
                //a table that shrank keeps the selection on its last picture
                if (this.indexOfImage > this.exImages.Count) {
                    this.indexOfImage = this.exImages.Count;
                }
                //display the last picture
                if (this.indexOfImage > 0) {
                    //set current image on click to red border
                    exPictureBox pic2 = ((exPictureBox)(this.exImages[this.indexOfImage - 1]));
                    this.picSelected = pic2;
                    pic2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                }
            }

            this.pnlPictures.ResumeLayout();
        }


        public PicDB() {
            this.InitializeComponent();
        }

        //Picture Selected event has occurred. So,raise this event to Parent Form
        private class PictureSelectedEventArgs : System.EventArgs {
            public string imgName;
            public System.Drawing.Image Image;

            public PictureSelectedEventArgs(string imageName, System.Drawing.Image image) {
                this.imgName = imageName;
                this.Image = image;
            }
        }

        //Picture Double click event has occurred. So,raise this event to Parent Form
        private class PictureDoubleClickEventArgs : System.EventArgs {
            public string imgName;
            public System.Drawing.Image Image;

            public PictureDoubleClickEventArgs(string imageName, System.Drawing.Image image) {
                this.imgName = imageName;
                this.Image = image;
            }
        }

        //sub below to enable mouse scroll
        private void OnMouseWheel(System.Object sender, System.Windows.Forms.MouseEventArgs e) {
            this.pos = this.pnlPictures.VerticalScroll.Value;
            if (e.Delta < 5) {
                if (this.pos < this.Height) {
                    this.pos = this.pos + 10;
                }
                this.pnlPictures.VerticalScroll.Value = System.Math.Min(this.pos, this.pnlPictures.VerticalScroll.Maximum);
            } else {
                this.pos = this.pos - 10;
                if (this.pos < 0) {
                    this.pos = 0;
                } else {
                    this.pnlPictures.VerticalScroll.Value = this.pos;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicDB));
            this.pnlPictures = new System.Windows.Forms.Panel();
            this.pnToolBar = new System.Windows.Forms.Panel();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.tbntPrior = new System.Windows.Forms.ToolBarButton();
            this.tbntNext = new System.Windows.Forms.ToolBarButton();
            this.tbntFirst = new System.Windows.Forms.ToolBarButton();
            this.tbntLast = new System.Windows.Forms.ToolBarButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.toolTipImage = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pnToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPictures
            // 
            this.pnlPictures.AllowDrop = true;
            this.pnlPictures.AutoScroll = true;
            this.pnlPictures.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPictures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPictures.Location = new System.Drawing.Point(0, 32);
            this.pnlPictures.Name = "pnlPictures";
            this.pnlPictures.Size = new System.Drawing.Size(179, 135);
            this.pnlPictures.TabIndex = 0;
            // 
            // pnToolBar
            // 
            this.pnToolBar.Controls.Add(this.toolBar);
            this.pnToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnToolBar.Location = new System.Drawing.Point(0, 0);
            this.pnToolBar.Name = "pnToolBar";
            this.pnToolBar.Size = new System.Drawing.Size(179, 32);
            this.pnToolBar.TabIndex = 0;
            // 
            // toolBar
            // 
            this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbntPrior,
            this.tbntNext,
            this.tbntFirst,
            this.tbntLast});
            this.toolBar.ButtonSize = new System.Drawing.Size(16, 16);
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.imgList;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(179, 29);
            this.toolBar.TabIndex = 0;
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // tbntPrior
            // 
            this.tbntPrior.ImageIndex = 0;
            this.tbntPrior.Name = "tbntPrior";
            // 
            // tbntNext
            // 
            this.tbntNext.ImageIndex = 1;
            this.tbntNext.Name = "tbntNext";
            // 
            // tbntFirst
            // 
            this.tbntFirst.ImageIndex = 2;
            this.tbntFirst.Name = "tbntFirst";
            // 
            // tbntLast
            // 
            this.tbntLast.ImageIndex = 3;
            this.tbntLast.Name = "tbntLast";
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "back.gif");
            this.imgList.Images.SetKeyName(1, "forward.gif");
            this.imgList.Images.SetKeyName(2, "first.gif");
            this.imgList.Images.SetKeyName(3, "last.gif");
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Image Files | *.JPG;*.GIF;*.BMP";
            // 
            // PicDB
            // 
            this.Controls.Add(this.pnlPictures);
            this.Controls.Add(this.pnToolBar);
            this.Name = "PicDB";
            this.Size = new System.Drawing.Size(179, 167);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PicDB_Paint);
            this.pnToolBar.ResumeLayout(false);
            this.pnToolBar.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion	
       
        //column names of picture fields, offered in the property drop-down list
        private static System.Collections.ArrayList _PicField = new System.Collections.ArrayList();

        public class PicFieldConverter : System.ComponentModel.StringConverter {
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
                return true;
            }

            public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) {
                return true;

            }

            //to fill in drop downlist

            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) {
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(_PicField);
            }

        }

        //add  _PicNameField
        private static System.Collections.ArrayList _PicNameField = new System.Collections.ArrayList();

        public class PicNameFieldConverter : System.ComponentModel.StringConverter {
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
                return true;
            }

            public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) {
                return true;

            }

            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) {
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(_PicNameField);
            }

        }

        //hold image along with title
        private class NamedImage {
            public System.Drawing.Image Image;
            public string imgName;

            public NamedImage(System.Drawing.Image image, string imageName) {
                this.Image = image;
                this.imgName = imageName;
            }
        }

        //handle events
        protected override void OnSizeChanged(System.EventArgs e) {
            base.OnSizeChanged(e);
            this.Invalidate();
        }

        //display images when required
        private void PicDB_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            GetImages();
            this.MouseWheel -= new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
        }

        //handle toolbar events
        private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
            exPictureBox pic;

            if (this.DataSet != null) {
                //Next
                if (e.Button == this.toolBar.Buttons[1]) {
                    //display indexOfImage
                    if (this.indexOfImage >= 0 && this.indexOfImage < this.exImages.Count) {
                        pic = ((exPictureBox)(this.exImages[this.indexOfImage]));
                        this.picSelected = pic;
                        pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }

                    //undisplay previous index
                    if (this.indexOfImage > 0 && this.indexOfImage < this.exImages.Count) {
                        pic = ((exPictureBox)(this.exImages[this.indexOfImage - 1]));
                        pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    //increment indexOfImage
                    if (this.indexOfImage < this.exImages.Count) {
                        this.indexOfImage++;
                    }
                }

                //Previous
                if ((e.Button == this.toolBar.Buttons[0]) && this.indexOfImage <= this.exImages.Count && this.indexOfImage > 0) {
                    //go down indexOfImage
                    if (this.indexOfImage > 1) {
                        this.indexOfImage--;
                    }
                    //display indexOfImage
                    pic = ((exPictureBox)(this.exImages[this.indexOfImage - 1]));
                    this.picSelected = pic;
                    pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

                    //undisplay previous index
                    if (this.indexOfImage < this.exImages.Count) {
                        pic = ((exPictureBox)(this.exImages[this.indexOfImage]));
                        pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                }

                //Last
                if ((e.Button == this.toolBar.Buttons[3]) && this.indexOfImage != this.exImages.Count) {
                    //display last picture first
                    pic = ((exPictureBox)(this.exImages[this.exImages.Count - 1]));
                    this.picSelected = pic;
                    pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

                    //undisplay previous index
                    if (this.indexOfImage >= 1) {
                        pic = ((exPictureBox)(this.exImages[this.indexOfImage - 1]));
                        pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }

                    this.indexOfImage = this.exImages.Count;
                }
                //First
                if ((e.Button == this.toolBar.Buttons[2]) && this.exImages.Count > 0) {
                    //display first picture
                    exPictureBox pic1 = ((exPictureBox)(this.exImages[0]));
                    this.picSelected = pic1;
                    pic1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

                    //undisplay previous index
                    if (this.indexOfImage > 1) {
                        exPictureBox pic2 = ((exPictureBox)(this.exImages[this.indexOfImage - 1]));
                        pic2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }

                    this.indexOfImage = 1;
                }
            }
        }
    }
}
