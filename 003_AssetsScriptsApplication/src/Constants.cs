/// <summary>
/// Named integer constants for background music. The values run without a gap from 0 to 71 in
/// declaration order, one per name, so no two names share a value. The digits in a name do not give
/// its value: names from different number groups are mixed along the run. Being const, each value
/// is copied into the code that uses it at compile time, so changing one takes effect only where
/// that code is rebuilt.
/// </summary>
public class BGM
{
	public const int BGM0001 = 0;

	public const int BGM0002 = 1;

	public const int BGM3001 = 2;

	public const int BGM3002 = 3;

	public const int BGM3003 = 4;

	public const int BGM1001 = 5;

	public const int BGM1002 = 6;

	public const int BGM1003 = 7;

	public const int BGM1004 = 8;

	public const int BGM1005 = 9;

	public const int BGM1006 = 10;

	public const int BGM1007 = 11;

	public const int BGM1009 = 12;

	public const int BGM1010 = 13;

	public const int BGM1011 = 14;

	public const int BGM1012 = 15;

	public const int BGM1013 = 16;

	public const int BGM1014 = 17;

	public const int BGM1015 = 18;

	public const int BGM1016 = 19;

	public const int BGM2001 = 20;

	public const int BGM2002 = 21;

	public const int BGM2003 = 22;

	public const int BGM2004 = 23;

	public const int BGM2005 = 24;

	public const int BGM2006 = 25;

	public const int BGM2007 = 26;

	public const int BGM2008 = 27;

	public const int BGM2009 = 28;

	public const int BGM2010 = 29;

	public const int BGM2011 = 30;

	public const int BGM2012 = 31;

	public const int BGM2013 = 32;

	public const int BGM2014 = 33;

	public const int BGM2015 = 34;

	public const int BGM2016 = 35;

	public const int BGM2017 = 36;

	public const int BGM2018 = 37;

	public const int BGM2019 = 38;

	public const int BGM2020 = 39;

	public const int BGM2021 = 40;

	public const int BGM2022 = 41;

	public const int BGM2023 = 42;

	public const int BGM2024 = 43;

	public const int BGM2025 = 44;

	public const int BGM2026 = 45;

	public const int BGM2027 = 46;

	/// <summary>
	/// Value order follows the declaration order, not the name order: this name comes right after
	/// BGM2027 = 46.
	/// </summary>
	public const int BGM1017 = 47;

	public const int BGM1018 = 48;

	/// <summary>
	/// Another break in name order; the value is still just one more than the line before.
	/// </summary>
	public const int BGM3004 = 49;

	public const int BGM1019 = 50;

	public const int BGM1020 = 51;

	public const int BGM1021 = 52;

	public const int BGM1022 = 53;

	/// <summary>
	/// BGM1008 is declared late and so gets 54, far from its neighbours BGM1007 = 11 and BGM1009 =
	/// 12.
	/// </summary>
	public const int BGM1008 = 54;

	public const int BGM3005 = 55;

	/// <summary>
	/// This name group starts again here at 56 after BGM0002 = 1.
	/// </summary>
	public const int BGM0003 = 56;

	public const int BGM0004 = 57;

	public const int BGM0005 = 58;

	/// <summary>
	/// BGM2000 is 59, though BGM2001 is 20.
	/// </summary>
	public const int BGM2000 = 59;

	/// <summary>
	/// BGM1025 and BGM1026 come before BGM1023 and BGM1024, and their values keep that declaration
	/// order.
	/// </summary>
	public const int BGM1025 = 60;

	public const int BGM1026 = 61;

	public const int BGM1023 = 62;

	public const int BGM1024 = 63;

	public const int BGM1027 = 64;

	public const int BGM1028 = 65;

	public const int BGM1029 = 66;

	/// <summary>
	/// The names jump from 4001 to 4007, 4014 and 4020, but the values stay consecutive from 67 to
	/// 70.
	/// </summary>
	public const int BGM4001 = 67;

	public const int BGM4007 = 68;

	public const int BGM4014 = 69;

	public const int BGM4020 = 70;

	/// <summary>
	/// Highest value of this class; with 0 as the lowest, the run covers 72 names.
	/// </summary>
	public const int BGM1030 = 71;
}
/// <summary>
/// Named integer constants for sound effects. The values start at 5 rather than 0, and 59 to 63 are
/// never used, so they are not one unbroken run. Values from 5 to 71 also occur in BGM, so the
/// class name is the only thing that tells such values apart.
/// </summary>
public class SE
{
	/// <summary>
	/// Lowest value in this class; 0 to 4 belong to no name here.
	/// </summary>
	public const int SE1001 = 5;

	public const int SE1002 = 6;

	public const int SE1003 = 7;

	public const int SE1004 = 8;

	public const int SE1005 = 9;

	public const int SE1006 = 10;

	public const int SE1007 = 11;

	public const int SE1008 = 12;

	public const int SE1009 = 13;

	public const int SE1010 = 14;

	public const int SE1011 = 15;

	public const int SE1012 = 16;

	public const int SE1013 = 17;

	public const int SE1014 = 18;

	public const int SE1015 = 19;

	public const int SE1016 = 20;

	public const int SE1017 = 21;

	public const int SE1018 = 22;

	public const int SE1019 = 23;

	public const int SE1020 = 24;

	public const int SE1021 = 25;

	public const int SE1022 = 26;

	public const int SE1023 = 27;

	public const int SE1024 = 28;

	public const int SE1025 = 29;

	public const int SE1026 = 30;

	public const int SE1027 = 31;

	public const int SE1028 = 32;

	public const int SE1029 = 33;

	public const int SE1030 = 34;

	public const int SE1031 = 35;

	public const int SE1032 = 36;

	public const int SE1033 = 37;

	public const int SE1034 = 38;

	public const int SE1035 = 39;

	public const int SE1036 = 40;

	public const int SE1037 = 41;

	public const int SE1038 = 42;

	public const int SE1039 = 43;

	public const int SE1040 = 44;

	public const int SE1041 = 45;

	public const int SE1042 = 46;

	public const int SE1043 = 47;

	public const int SE1044 = 48;

	public const int SE1045 = 49;

	public const int SE1046 = 50;

	public const int SE1047 = 51;

	public const int SE1048 = 52;

	public const int SE1049 = 53;

	public const int SE1050 = 54;

	public const int SE1051 = 55;

	public const int SE1052 = 56;

	public const int SE1053 = 57;

	/// <summary>
	/// Last value of the first run, which goes from 5 to 58 for SE1001 to SE1054.
	/// </summary>
	public const int SE1054 = 58;

	/// <summary>
	/// The values jump from 58 to 64 here, so 59 to 63 are unassigned.
	/// </summary>
	public const int SE0006 = 64;

	public const int SE0007 = 65;

	public const int SE0008 = 66;

	public const int SE0009 = 67;

	public const int SE0010 = 68;

	public const int SE0011 = 69;

	public const int SE0012 = 70;

	public const int SE0013 = 71;

	public const int SE0014 = 72;

	public const int SE0015 = 73;

	public const int SE0016 = 74;

	public const int SE0017 = 75;

	public const int SE0018 = 76;

	public const int SE0019 = 77;

	public const int SE0020 = 78;

	public const int SE0021 = 79;

	public const int SE0022 = 80;

	public const int SE0023 = 81;

	public const int SE0024 = 82;

	public const int SE0025 = 83;

	public const int SE0026 = 84;

	public const int SE0027 = 85;

	public const int SE0028 = 86;

	/// <summary>
	/// The value keeps counting on from SE0028 = 86, although the name group changes.
	/// </summary>
	public const int SE2001 = 87;

	public const int SE2002 = 88;

	public const int SE2003 = 89;

	public const int SE2004 = 90;

	public const int SE2005 = 91;

	public const int SE2006 = 92;

	public const int SE2007 = 93;

	public const int SE2008 = 94;

	public const int SE2009 = 95;

	public const int SE2010 = 96;

	public const int SE2011 = 97;

	public const int SE2012 = 98;

	public const int SE2013 = 99;

	public const int SE2014 = 100;

	public const int SE2015 = 101;

	public const int SE2016 = 102;

	public const int SE2017 = 103;

	public const int SE2018 = 104;

	public const int SE2019 = 105;

	public const int SE2020 = 106;

	public const int SE2021 = 107;

	public const int SE2022 = 108;

	public const int SE2023 = 109;

	public const int SE2024 = 110;

	public const int SE2025 = 111;

	public const int SE2026 = 112;

	public const int SE2027 = 113;

	public const int SE2028 = 114;

	public const int SE2029 = 115;

	public const int SE2030 = 116;

	public const int SE2031 = 117;

	public const int SE2032 = 118;

	public const int SE2033 = 119;

	public const int SE2034 = 120;

	public const int SE2035 = 121;

	public const int SE2036 = 122;

	public const int SE2037 = 123;

	public const int SE2038 = 124;

	public const int SE2039 = 125;

	public const int SE2040 = 126;

	public const int SE2041 = 127;

	public const int SE2042 = 128;

	public const int SE2043 = 129;

	public const int SE2044 = 130;

	public const int SE2045 = 131;

	public const int SE2046 = 132;

	public const int SE2047 = 133;

	public const int SE2048 = 134;

	public const int SE2049 = 135;

	public const int SE2050 = 136;

	public const int SE2051 = 137;

	public const int SE2052 = 138;

	public const int SE2053 = 139;

	public const int SE2054 = 140;

	public const int SE2055 = 141;

	public const int SE2056 = 142;

	public const int SE2057 = 143;

	public const int SE2058 = 144;

	public const int SE2059 = 145;

	public const int SE2060 = 146;

	public const int SE2061 = 147;

	public const int SE2062 = 148;

	public const int SE2063 = 149;

	public const int SE2064 = 150;

	public const int SE2065 = 151;

	public const int SE2066 = 152;

	public const int SE2067 = 153;

	public const int SE2068 = 154;

	public const int SE2069 = 155;

	/// <summary>
	/// This group resumes at 156 after SE0028 = 86.
	/// </summary>
	public const int SE0029 = 156;

	public const int SE0030 = 157;

	/// <summary>
	/// This group resumes at 158 after SE1054 = 58.
	/// </summary>
	public const int SE1055 = 158;

	public const int SE1056 = 159;

	public const int SE1057 = 160;

	public const int SE1058 = 161;

	public const int SE1059 = 162;

	public const int SE1060 = 163;

	public const int SE1061 = 164;

	public const int SE1062 = 165;

	/// <summary>
	/// A new name group that still follows on from the previous value.
	/// </summary>
	public const int SE3001 = 166;

	public const int SE3002 = 167;

	public const int SE3003 = 168;

	public const int SE3004 = 169;

	public const int SE3005 = 170;

	public const int SE3006 = 171;

	public const int SE3007 = 172;

	public const int SE3008 = 173;

	public const int SE3009 = 174;

	public const int SE3010 = 175;

	public const int SE3011 = 176;

	public const int SE3012 = 177;

	public const int SE3013 = 178;

	public const int SE3014 = 179;

	public const int SE3015 = 180;

	public const int SE3016 = 181;

	public const int SE3017 = 182;

	/// <summary>
	/// Names of different groups alternate from here on, each value one more than the last.
	/// </summary>
	public const int SE0031 = 183;

	public const int SE0032 = 184;

	public const int SE1063 = 185;

	public const int SE1064 = 186;

	public const int SE1065 = 187;

	public const int SE1066 = 188;

	/// <summary>
	/// SE0033 to SE0037 take 189 to 193 before SE1067 is placed between the SE0 names.
	/// </summary>
	public const int SE0033 = 189;

	public const int SE0034 = 190;

	public const int SE0035 = 191;

	public const int SE0036 = 192;

	public const int SE0037 = 193;

	public const int SE1067 = 194;

	public const int SE0038 = 195;

	public const int SE0039 = 196;

	/// <summary>
	/// Highest value of this class.
	/// </summary>
	public const int SE1068 = 197;
}
