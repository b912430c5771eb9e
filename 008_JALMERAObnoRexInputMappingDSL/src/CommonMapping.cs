using System.Drawing;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// Adds the mappings of one preset to the collection; the caller holds the transaction.
	/// </summary>
	public delegate void MappingAction(InputMappingCollection inputMappingCollection);

	/// <summary>
	/// One preset of FrmCommonMappings. Its public properties are the grid's columns.
	/// </summary>
	public class CommonMapping
	{
		private MappingAction action;
		private InputMappingCollection inputMappingCollection;
		private Bitmap preview;

		public string Buttons { get; private set; }
		public string Keys { get; private set; }

		public CommonMapping(string buttons, string keys, MappingAction action, InputMappingCollection inputMappingCollection, Bitmap preview)
		{
			this.Buttons = buttons;
			this.Keys = keys;
			this.action = action;
			this.inputMappingCollection = inputMappingCollection;
			this.preview = preview;
		}

		public void ApplyMapping()
		{
			action(inputMappingCollection);
		}

		public Bitmap GetBitmap()
		{
			return preview;
		}
	}
}
