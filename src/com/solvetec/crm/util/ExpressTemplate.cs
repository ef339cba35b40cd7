/*
 * Plain data holder naming one express template file by its name and path, both starting as empty
 * strings instead of null.
 */
namespace com.solvetec.crm.util
{
    public class ExpressTemplate
    {
        private string _file_path;
        private string _file_name;

        public ExpressTemplate()
        {
            _file_name = "";
            _file_path = "";
        }

        public string file_name
        {
            get { return _file_name; }
            set { _file_name = value; }
        }
        public string file_path
        {
            get { return _file_path; }
            set { _file_path = value; }
        }
    }
}
