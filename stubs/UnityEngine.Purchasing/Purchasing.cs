// Stand-in for Unity's in-app-purchase module: the store's product data, with plain constructors so
// that a caller can act as the store.
namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public string id;

		public ProductDefinition(string id) { this.id = id; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString;
		public string localizedTitle;

		public ProductMetadata(string localizedPriceString, string localizedTitle)
		{
			this.localizedPriceString = localizedPriceString;
			this.localizedTitle = localizedTitle;
		}
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;

		public Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}
	}

	public class ProductCollection
	{
		public Product[] all;

		public ProductCollection(Product[] all) { this.all = all; }
	}
}
