/// <summary>
/// Kinds of punishment kept in castig.enum_type and checked through CastigDAO.GetIsCastigActive.
/// The monitor taken away (1) and no pocket money (7) are used by number in CastigDAO and AI_Mom.
/// </summary>
public class CastigData
{
	public enum ECastigsSN
	{
		// Grounded: while it is active the player cannot invite friends to a party.
		sale_poco_de_casa = 2
	}
}
