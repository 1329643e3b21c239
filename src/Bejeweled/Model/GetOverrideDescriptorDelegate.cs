/*
 * Callback signature that maps a piece to a descriptor.
 */
namespace Bejeweled.Model
{
	public delegate Descriptor GetOverrideDescriptorDelegate(ModelPiece piece);
}
