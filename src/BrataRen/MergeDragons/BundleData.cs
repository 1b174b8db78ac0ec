/*
 * Holds one bundle's ID, localization keys, type, configs and item list, all set once by the
 * constructor; afterwards only the item list can change, by growing through AddBundleItem.
 */
using BrataRen.Game.BoardKind2;
using System.Collections.Generic;

namespace BrataRen.MergeDragons {
	public class BundleData {
		public string ID { get; private set; } // id of this bundle from bundle data config
		public string NameLocKey { get; private set; }
		public string DescriptionLocKey { get; private set; }
		public BundleType Type { get; private set; }
		public BundleConfig Config { get; private set; }
		public BundleEnableConfig EnableConfig { get; private set; }
		public List<BundleItem> BundleItems { get; private set; }

	  public BundleData(
			string i_id,
			string i_nameLocKey, 
			string i_descriptionLocKey, 
			BundleType i_type, 
			BundleConfig i_config, 
			BundleEnableConfig i_enableConfig, 
			List<BundleItem> i_bundleItems) {

			this.ID = i_id;
			this.NameLocKey = i_nameLocKey;
			this.DescriptionLocKey = i_descriptionLocKey;
			this.Type = i_type;
			this.Config = i_config;
			this.EnableConfig = i_enableConfig;
			this.BundleItems = i_bundleItems;
	  }

		/// <summary>
		/// Creates the list on the first add when the constructor was given null, so callers may
		/// build a bundle with no items and fill it later.
		/// </summary>
		public void AddBundleItem(BundleItem i_bundleItem) {
			if (this.BundleItems == null) {
				this.BundleItems = new List<BundleItem>();
			}
			this.BundleItems.Add(i_bundleItem);
		}
	}
}
