namespace OnlineSuppliers.API.Model
{
    public class SimplePBRArticleDTO
    {
        public int Id { get; set; }
        public string PrefixIndex { get; set; }
    }
}
