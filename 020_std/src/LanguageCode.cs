/// <summary>
/// Numbers languages and regional variants consecutively from 0 to 22, with en and fr as aliases
/// sharing values 0 and 1; eLanguageEndMark, 23, equals the count of distinct codes.
/// </summary>
public enum LanguageCode
{
	eEnglishInternational = 0,
	en = eEnglishInternational,
	eFrancais = 1,
	fr = eFrancais,
	eRomanian = 2,
	eDeutsch = 3,
	ePolish = 4,
	eCesky = 5,
	eNederlands = 6,
	eRussian = 7,
	eSpanish = 8,
	eEnglish = 9,
	eUSEnglish = 10,
	eHungarian = 11,
	eChinese = 12,
	eTraditionalChinese = 13,
	eJapanese = 14,
	eGreek = 15,
	eUSFrench = 16,
	eItalian = 17,
	eSouthAfrica = 18,
	ePortuguese = 19,
	eIndian = 20,
	eSpanishAmericas = 21,
	eKorean = 22,
	eLanguageEndMark = 23,
}
