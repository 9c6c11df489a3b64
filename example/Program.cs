namespace Example {
    //a form that hosts PicDB, bound to one row for each image file named on the command line
    public class GalleryForm : System.Windows.Forms.Form {
        private global::PicDB.PicDB picDB;

        public GalleryForm(string[] files) {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            System.Data.DataTable table = dataSet.Tables.Add("Pictures");
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Picture", typeof(byte[]));
            foreach (string file in files) {
                table.Rows.Add(System.IO.Path.GetFileName(file), System.IO.File.ReadAllBytes(file));
            }

            this.picDB = new global::PicDB.PicDB();
            this.picDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDB.DataSource = new System.Windows.Forms.BindingSource(dataSet, "Pictures");
            this.picDB.PicFieldName = "Picture";
            this.picDB.PicTitleFieldName = "Title";
            this.Controls.Add(this.picDB);
            this.Text = "PicDB";
            this.Size = new System.Drawing.Size(640, 480);
            //under Mono a control covered by its children gets no first Paint
            this.Shown += (sender, e) => this.picDB.Invalidate();
        }

        [System.STAThread]
        public static void Main(string[] args) {
            System.Windows.Forms.Application.Run(new GalleryForm(args));
        }
    }
}
