namespace OnlineSuppliers.Structures.Models
{
    public class SimplePBRArticleViewModel
    {
        public int Id { get; set; }
        public string PrefixIndex { get; set; }
    }
}
