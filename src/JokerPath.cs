using UnityEngine;

/// <summary>
/// 大王boss的形态
/// </summary>
public enum JokerPath
{
	/// <summary>
	/// FORM1 is 0 and FORMFINAL is 4. The values follow declaration order.
	/// </summary>
	FORM1 = 0,
	FORM2,
	FORM3,
	FORM4,
	FORMFINAL,
}
