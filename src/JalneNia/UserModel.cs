/*
 * Plain property bag for one owned item entry; amount and level are kept as strings, unparsed.
 */
namespace JalneNia
{
    public class UserModel
    {
        public string amount { get; set; }
        public string cId { get; set; }
        public string cName { get; set; }
        public string level { get; set; }
        public string lifecycle { get; set; }
        public string type { get; set; }
    }
}
