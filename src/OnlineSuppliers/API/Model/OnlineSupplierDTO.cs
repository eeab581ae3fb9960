namespace OnlineSuppliers.API.Model
{
    public class OnlineSupplierDTO
    {
        public int dos_id { get; set; }
        public int kontr_id { get; set; }
        public string name { get; set; }
        public string shortName { get; set; }
        public int interfejs_id { get; set; }
        public bool isActive { get; set; }
        public bool isPriceCheckEnabled { get; set; }
        public bool isDocumentsDownloadingEnabled { get; set; }
        public bool isOrderCreateEnabled { get; set; }
        public bool isOrderAutomaticallyEnabled { get; set; }
        public int? orderAutomaticallyPriority { get; set; }
        public string connectionData { get; set; }
        public string getFileUrl { get; set; }
        public string getFileName { get; set; }
        public string getFileLogin { get; set; }
        public string getFilePassword { get; set; }
    }
}
