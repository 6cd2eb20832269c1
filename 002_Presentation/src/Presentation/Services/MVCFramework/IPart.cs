/*
 * Read side of a catalog part in the part tree. It exposes the part's native component pointer,
 * description, part number, price per price type (as text or as a number), ID, parent and
 * target-server IDs, a standard indicator and the color used to paint it. Overloads that take
 * uNommUse sit beside ones that don't.
 */
using System.Drawing;


namespace DRARATEC.Presentation.Services.MVCFramework
{
	using DRARATEC.Domain.Component;

	public interface IPart : IPartEntry
	{
		unsafe IComponent* GetComponent(uint uNommUse);
		unsafe IComponent* GetComponent();
		string get_Description();
		string get_DescriptionUsingReference(string sPNReference);
		string get_PartNumber(uint uNommUse);
		string get_PartNumber();
		string get_PriceStr(int priceType, uint uNommUse);
		string get_PriceStr(int priceType);
		double get_PriceValue(int priceType, uint uNommUse);
		double get_PriceValue(int priceType);
		int get_ID();
		int GetObjectType();
		void Initialize();
		string get_ParentId();
		void set_ParentId(string parentId);
		void set_TargetServerId(string sTargetServerId);
		string get_TargetServerId();
		Color get_ColorToPaint();
		int IsStandard();
		void set_ColorToPaint(Color color);
	}
}
