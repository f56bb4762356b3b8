/*
 * The head of the API class: the memory layout of a profile image (byte offsets and sizes, whose
 * numbers several commands and reply codes share), the workers and callbacks the launchers wire,
 * the state shared by the input handlers, the HID report transport and the small helpers the
 * other slices call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace ConfigAp.handle;

public partial class API
{
    #region Profile memory layout
    // 0..20 settings, 21..52 DPI 1-8 (X low/high, Y low/high), 53..182 buttons B1-B24, wheel up
    // and down (function + four parameters), 183..672 LED zones 1-10 (49 bytes each: method, step
    // time, breath times, LED count, then ten colours of brightness, R, G, B), then the mouse pad,
    // sniper speed and the 30-byte UTF-16 names of the profile and its 26 macros.
    public const int Min_SQUAL_Run_Default = 11;
    /// <summary>
    /// Offsets 11 to 20 each hold a single-byte setting. In DefaultProfiles, all of 11 to 18 stay
    /// 0, and only DPI and DPIONOFF are filled.
    /// </summary>
    public const int Current_Lift_cut_off = 12;
    public const int Pixel_Threshold_1 = 13;
    public const int Min_SQUAL_Run_1 = 14;
    public const int Pixel_Threshold_2 = 15;
    public const int Min_SQUAL_Run_3 = 18;
    /// <summary>
    /// DefaultProfiles writes 0x41 here and 0x0F into DPIONOFF at 20. Code that changes the default
    /// DPI setup must keep these two bytes consistent with the level table that follows.
    /// </summary>
    public const int DPI = 19;
    public const int DPIONOFF = 20;
    /// <summary>
    /// Each DPI level takes four bytes in the order X low, X high, Y low, Y high. Level n starts at
    /// 21 + 4(n-1). For example, level 5 starts at 21 + 16 = 37 and level 8 ends at 52.
    /// DefaultProfiles relies on this four-byte stride when it writes DPI1X_Low + Level * 4.
    /// </summary>
    public const int DPI1X_Low = 21;
    public const int DPI1X_High = 22;
    public const int DPI1Y_Low = 23;
    public const int DPI1Y_High = 24;
    /// <summary>
    /// Level 2 follows the same stride: X low at 25 and Y low at 25 + 2 = 27.
    /// </summary>
    public const int DPI2X_Low = 25;
    public const int DPI2Y_Low = 27;
    public const int DPI2Y_High = 28;
    public const int DPI3X_Low = 29;
    public const int DPI3Y_Low = 31;
    public const int DPI3Y_High = 32;
    public const int DPI4X_High = 34;
    public const int DPI4Y_Low = 35;
    public const int DPI4Y_High = 36;
    public const int DPI5X_Low = 37;
    public const int DPI5X_High = 38;
    public const int DPI5Y_Low = 39;
    public const int DPI5Y_High = 40;
    public const int DPI6X_Low = 41;
    public const int DPI6X_High = 42;
    public const int DPI6Y_Low = 43;
    public const int DPI6Y_High = 44;
    public const int DPI7X_Low = 45;
    public const int DPI7X_High = 46;
    public const int DPI7Y_Low = 47;
    public const int DPI7Y_High = 48;
    /// <summary>
    /// Level 8 Y low is 21 + 7*4 + 2 = 51, so the DPI table ends at 52, the byte just before
    /// B1Function.
    /// </summary>
    public const int DPI8Y_Low = 51;
    public const int DPI8Y_High = 52;
    /// <summary>
    /// Each button slot takes five bytes: a function code, then four parameters. Button n's
    /// function byte sits at 53 + 5(n-1). For example, B24 is at 53 + 115 = 168. The wheel slots
    /// follow at 173 and 178, and together the slots fill 53..182. DefaultProfiles and
    /// UpdateSniperButton walk these slots with a step of 5 from B1Function, so every slot must
    /// keep exactly this size.
    /// </summary>
    public const int B1Function = 53;
    public const int B1Parameter1 = 54;
    public const int B1Parameter2 = 55;
    public const int B1Parameter3 = 56;
    public const int B1Parameter4 = 57;
    public const int B2Function = 58;
    public const int B2Parameter1 = 59;
    public const int B2Parameter2 = 60;
    public const int B2Parameter3 = 61;
    public const int B2Parameter4 = 62;
    public const int B3Function = 63;
    public const int B3Parameter1 = 64;
    public const int B3Parameter3 = 66;
    public const int B3Parameter4 = 67;
    public const int B4Function = 68;
    public const int B4Parameter1 = 69;
    public const int B4Parameter3 = 71;
    public const int B4Parameter4 = 72;
    public const int B5Function = 73;
    public const int B5Parameter1 = 74;
    public const int B5Parameter2 = 75;
    public const int B5Parameter3 = 76;
    public const int B5Parameter4 = 77;
    public const int B6Function = 78;
    public const int B6Parameter1 = 79;
    public const int B6Parameter2 = 80;
    public const int B6Parameter3 = 81;
    public const int B6Parameter4 = 82;
    public const int B7Function = 83;
    public const int B7Parameter1 = 84;
    public const int B7Parameter2 = 85;
    public const int B7Parameter3 = 86;
    public const int B7Parameter4 = 87;
    public const int B8Function = 88;
    public const int B8Parameter1 = 89;
    public const int B8Parameter2 = 90;
    public const int B8Parameter3 = 91;
    public const int B8Parameter4 = 92;
    public const int B9Function = 93;
    public const int B9Parameter1 = 94;
    public const int B9Parameter2 = 95;
    public const int B9Parameter3 = 96;
    public const int B9Parameter4 = 97;
    public const int B10Function = 98;
    public const int B10Parameter1 = 99;
    public const int B10Parameter2 = 100;
    public const int B10Parameter3 = 101;
    public const int B10Parameter4 = 102;
    public const int B11Function = 103;
    public const int B11Parameter1 = 104;
    public const int B11Parameter2 = 105;
    public const int B11Parameter3 = 106;
    public const int B11Parameter4 = 107;
    public const int B12Function = 108;
    public const int B12Parameter1 = 109;
    public const int B12Parameter2 = 110;
    public const int B12Parameter3 = 111;
    public const int B12Parameter4 = 112;
    public const int B13Function = 113;
    public const int B13Parameter1 = 114;
    public const int B13Parameter2 = 115;
    public const int B13Parameter3 = 116;
    public const int B13Parameter4 = 117;
    public const int B14Function = 118;
    public const int B14Parameter1 = 119;
    public const int B14Parameter2 = 120;
    public const int B14Parameter3 = 121;
    public const int B14Parameter4 = 122;
    public const int B15Function = 123;
    public const int B15Parameter1 = 124;
    public const int B15Parameter2 = 125;
    public const int B15Parameter3 = 126;
    public const int B15Parameter4 = 127;
    /// <summary>
    /// B16's parameters start at 129, which puts its function byte at 128 by the five-byte stride
    /// (53 + 15*5).
    /// </summary>
    public const int B16Parameter1 = 129;
    public const int B16Parameter2 = 130;
    public const int B16Parameter3 = 131;
    public const int B16Parameter4 = 132;
    public const int B17Function = 133;
    public const int B17Parameter2 = 135;
    public const int B17Parameter3 = 136;
    public const int B17Parameter4 = 137;
    public const int B18Function = 138;
    public const int B18Parameter1 = 139;
    public const int B18Parameter2 = 140;
    public const int B18Parameter3 = 141;
    public const int B18Parameter4 = 142;
    public const int B19Function = 143;
    /// <summary>
    /// Profile has the value 148, which is the function byte of button 20 by the five-byte stride
    /// (53 + 19*5). B20Parameter1 follows at 149. The loops in DefaultProfiles and
    /// UpdateSniperButton treat byte 148 as that button's function code, so a write to either name
    /// touches the same byte.
    /// </summary>
    public const int Profile = 148;
    public const int B20Parameter1 = 149;
    public const int B20Parameter2 = 150;
    public const int B20Parameter3 = 151;
    public const int B20Parameter4 = 152;
    public const int B21Function = 153;
    public const int B21Parameter1 = 154;
    public const int B21Parameter2 = 155;
    public const int B21Parameter3 = 156;
    public const int B21Parameter4 = 157;
    public const int B22Function = 158;
    public const int B22Parameter1 = 159;
    public const int B22Parameter2 = 160;
    public const int B22Parameter3 = 161;
    public const int B22Parameter4 = 162;
    public const int B23Function = 163;
    public const int B23Parameter1 = 164;
    public const int B23Parameter2 = 165;
    public const int B23Parameter3 = 166;
    public const int B23Parameter4 = 167;
    public const int B24Function = 168;
    public const int B24Parameter1 = 169;
    public const int B24Parameter2 = 170;
    public const int B24Parameter3 = 171;
    public const int B24Parameter4 = 172;
    /// <summary>
    /// The wheel slots use the same five-byte layout as the buttons. UpdateSniperButton includes
    /// them because its loop runs up to WheelDownFunction. DefaultProfiles' button loop stops
    /// before 173, so it sets the wheel bytes separately.
    /// </summary>
    public const int WheelUpFunction = 173;
    public const int WheelUpParameter1 = 174;
    public const int WheelUpParameter2 = 175;
    public const int WheelUpParameter3 = 176;
    public const int WheelUpParameter4 = 177;
    public const int WheelDownFunction = 178;
    public const int WheelDownParameter1 = 179;
    public const int WheelDownParameter2 = 180;
    public const int WheelDownParameter3 = 181;
    public const int WheelDownParameter4 = 182;
    /// <summary>
    /// Each LED zone takes 49 bytes. Zone z starts at 183 + 49(z-1): zone 2 at 232, zone 10 at 624.
    /// Inside a zone, from its start, come the method byte, step time low/high, breath-high time
    /// low/high, breath-low time low/high and the LED count at +7. Then come ten colours of four
    /// bytes each (brightness, R, G, B) starting at +8. That fills 48 bytes, so the 49th byte of
    /// each zone (231 for zone 1) has no name here.
    /// </summary>
    public const int LEDZONE1Method = 183;
    public const int LEDZONE1_Time_Step_Low = 184;
    public const int LEDZONE1_Time_Step_High = 185;
    public const int LEDZONE1_Time_Breath_High_Low = 186;
    public const int LEDZONE1_Time_Breath_High_High = 187;
    public const int LEDZONE1_Time_Breath_Low_Low = 188;
    public const int LEDZONE1_Time_Breath_Low_High = 189;
    public const int LEDZONE1_Show_LED_count = 190;
    /// <summary>
    /// Colour k of zone z has its brightness at 191 + 49(z-1) + 4(k-1), and R, G and B are the next
    /// three bytes. For example, zone 1 colour 10 runs 227..230.
    /// </summary>
    public const int LEDZONE1_Color_1_Brightness = 191;
    public const int LEDZONE1_Color_1_R = 192;
    public const int LEDZONE1_Color_1_G = 193;
    public const int LEDZONE1_Color_1_B = 194;
    public const int LEDZONE1_Color_2_Brightness = 195;
    public const int LEDZONE1_Color_2_R = 196;
    public const int LEDZONE1_Color_2_G = 197;
    public const int LEDZONE1_Color_2_B = 198;
    public const int LEDZONE1_Color_3_Brightness = 199;
    public const int LEDZONE1_Color_3_R = 200;
    public const int LEDZONE1_Color_3_G = 201;
    public const int LEDZONE1_Color_3_B = 202;
    public const int LEDZONE1_Color_4_Brightness = 203;
    public const int LEDZONE1_Color_4_R = 204;
    public const int LEDZONE1_Color_4_G = 205;
    public const int LEDZONE1_Color_4_B = 206;
    public const int LEDZONE1_Color_5_Brightness = 207;
    public const int LEDZONE1_Color_5_R = 208;
    public const int LEDZONE1_Color_5_G = 209;
    public const int LEDZONE1_Color_5_B = 210;
    public const int LEDZONE1_Color_6_Brightness = 211;
    public const int LEDZONE1_Color_6_R = 212;
    public const int LEDZONE1_Color_6_G = 213;
    public const int LEDZONE1_Color_6_B = 214;
    public const int LEDZONE1_Color_7_Brightness = 215;
    public const int LEDZONE1_Color_7_R = 216;
    public const int LEDZONE1_Color_7_G = 217;
    public const int LEDZONE1_Color_7_B = 218;
    public const int LEDZONE1_Color_8_Brightness = 219;
    public const int LEDZONE1_Color_8_R = 220;
    public const int LEDZONE1_Color_8_G = 221;
    public const int LEDZONE1_Color_8_B = 222;
    public const int LEDZONE1_Color_9_Brightness = 223;
    public const int LEDZONE1_Color_9_R = 224;
    public const int LEDZONE1_Color_9_G = 225;
    public const int LEDZONE1_Color_9_B = 226;
    public const int LEDZONE1_Color_10_Brightness = 227;
    public const int LEDZONE1_Color_10_R = 228;
    public const int LEDZONE1_Color_10_G = 229;
    public const int LEDZONE1_Color_10_B = 230;
    /// <summary>
    /// 183 + 49 = 232. The single byte 231 lies between the last colour of zone 1 and this method
    /// byte.
    /// </summary>
    public const int LEDZONE2Method = 232;
    public const int LEDZONE2_Time_Step_Low = 233;
    public const int LEDZONE2_Time_Step_High = 234;
    public const int LEDZONE2_Time_Breath_High_Low = 235;
    public const int LEDZONE2_Time_Breath_High_High = 236;
    /// <summary>
    /// LED count at 232 + 7 = 239, the same +7 position as in zone 1.
    /// </summary>
    public const int LEDZONE2_Show_LED_count = 239;
    public const int LEDZONE2_Color_1_Brightness = 240;
    public const int LEDZONE2_Color_1_R = 241;
    public const int LEDZONE2_Color_1_G = 242;
    public const int LEDZONE2_Color_1_B = 243;
    public const int LEDZONE2_Color_2_Brightness = 244;
    public const int LEDZONE2_Color_2_R = 245;
    public const int LEDZONE2_Color_2_G = 246;
    public const int LEDZONE2_Color_2_B = 247;
    public const int LEDZONE2_Color_3_Brightness = 248;
    public const int LEDZONE2_Color_3_R = 249;
    public const int LEDZONE2_Color_3_G = 250;
    public const int LEDZONE2_Color_3_B = 251;
    public const int LEDZONE2_Color_4_Brightness = 252;
    public const int LEDZONE2_Color_4_R = 253;
    public const int LEDZONE2_Color_4_G = 254;
    public const int LEDZONE2_Color_4_B = 255;
    public const int LEDZONE2_Color_5_Brightness = 256;
    public const int LEDZONE2_Color_5_R = 257;
    public const int LEDZONE2_Color_5_G = 258;
    public const int LEDZONE2_Color_5_B = 259;
    public const int LEDZONE2_Color_6_Brightness = 260;
    public const int LEDZONE2_Color_6_R = 261;
    public const int LEDZONE2_Color_6_G = 262;
    public const int LEDZONE2_Color_6_B = 263;
    public const int LEDZONE2_Color_7_Brightness = 264;
    public const int LEDZONE2_Color_7_R = 265;
    public const int LEDZONE2_Color_7_G = 266;
    public const int LEDZONE2_Color_7_B = 267;
    public const int LEDZONE2_Color_8_Brightness = 268;
    public const int LEDZONE2_Color_8_R = 269;
    public const int LEDZONE2_Color_8_G = 270;
    public const int LEDZONE2_Color_8_B = 271;
    public const int LEDZONE2_Color_9_Brightness = 272;
    public const int LEDZONE2_Color_9_R = 273;
    public const int LEDZONE2_Color_9_G = 274;
    public const int LEDZONE2_Color_9_B = 275;
    public const int LEDZONE2_Color_10_Brightness = 276;
    public const int LEDZONE2_Color_10_R = 277;
    public const int LEDZONE2_Color_10_G = 278;
    public const int LEDZONE2_Color_10_B = 279;
    public const int LEDZONE3Method = 281;
    public const int LEDZONE3_Time_Step_Low = 282;
    public const int LEDZONE3_Time_Step_High = 283;
    public const int LEDZONE3_Time_Breath_High_Low = 284;
    public const int LEDZONE3_Time_Breath_High_High = 285;
    public const int LEDZONE3_Time_Breath_Low_Low = 286;
    public const int LEDZONE3_Time_Breath_Low_High = 287;
    public const int LEDZONE3_Show_LED_count = 288;
    public const int LEDZONE3_Color_1_Brightness = 289;
    public const int LEDZONE3_Color_1_R = 290;
    public const int LEDZONE3_Color_1_G = 291;
    public const int LEDZONE3_Color_1_B = 292;
    /// <summary>
    /// Zone 3 colour 2 starts at 191 + 98 + 4 = 293 (its brightness byte), so R, G and B are at
    /// 294, 295 and 296.
    /// </summary>
    public const int LEDZONE3_Color_2_R = 294;
    public const int LEDZONE3_Color_2_G = 295;
    public const int LEDZONE3_Color_2_B = 296;
    public const int LEDZONE3_Color_3_R = 298;
    public const int LEDZONE3_Color_3_G = 299;
    public const int LEDZONE3_Color_3_B = 300;
    public const int LEDZONE3_Color_4_R = 302;
    public const int LEDZONE3_Color_4_G = 303;
    public const int LEDZONE3_Color_4_B = 304;
    public const int LEDZONE3_Color_5_R = 306;
    public const int LEDZONE3_Color_5_G = 307;
    public const int LEDZONE3_Color_5_B = 308;
    public const int LEDZONE3_Color_6_R = 310;
    public const int LEDZONE3_Color_6_G = 311;
    public const int LEDZONE3_Color_6_B = 312;
    public const int LEDZONE3_Color_7_R = 314;
    public const int LEDZONE3_Color_7_G = 315;
    public const int LEDZONE3_Color_7_B = 316;
    public const int LEDZONE3_Color_8_R = 318;
    public const int LEDZONE3_Color_8_G = 319;
    public const int LEDZONE3_Color_8_B = 320;
    public const int LEDZONE3_Color_9_R = 322;
    public const int LEDZONE3_Color_9_G = 323;
    public const int LEDZONE3_Color_9_B = 324;
    public const int LEDZONE3_Color_10_R = 326;
    public const int LEDZONE3_Color_10_G = 327;
    public const int LEDZONE3_Color_10_B = 328;
    public const int LEDZONE4Method = 330;
    public const int LEDZONE4_Time_Step_Low = 331;
    public const int LEDZONE4_Time_Step_High = 332;
    public const int LEDZONE4_Time_Breath_High_Low = 333;
    public const int LEDZONE4_Time_Breath_High_High = 334;
    public const int LEDZONE4_Time_Breath_Low_Low = 335;
    public const int LEDZONE4_Time_Breath_Low_High = 336;
    public const int LEDZONE4_Show_LED_count = 337;
    public const int LEDZONE4_Color_1_Brightness = 338;
    public const int LEDZONE4_Color_1_R = 339;
    public const int LEDZONE4_Color_1_G = 340;
    public const int LEDZONE4_Color_1_B = 341;
    public const int LEDZONE4_Color_2_R = 343;
    public const int LEDZONE4_Color_2_G = 344;
    public const int LEDZONE4_Color_2_B = 345;
    public const int LEDZONE4_Color_3_R = 347;
    public const int LEDZONE4_Color_3_G = 348;
    public const int LEDZONE4_Color_3_B = 349;
    public const int LEDZONE4_Color_4_R = 351;
    public const int LEDZONE4_Color_4_G = 352;
    public const int LEDZONE4_Color_4_B = 353;
    public const int LEDZONE4_Color_5_R = 355;
    public const int LEDZONE4_Color_5_G = 356;
    public const int LEDZONE4_Color_5_B = 357;
    public const int LEDZONE4_Color_6_R = 359;
    public const int LEDZONE4_Color_6_G = 360;
    public const int LEDZONE4_Color_6_B = 361;
    public const int LEDZONE4_Color_7_R = 363;
    public const int LEDZONE4_Color_7_G = 364;
    public const int LEDZONE4_Color_7_B = 365;
    public const int LEDZONE4_Color_8_R = 367;
    public const int LEDZONE4_Color_8_G = 368;
    public const int LEDZONE4_Color_8_B = 369;
    public const int LEDZONE4_Color_9_R = 371;
    public const int LEDZONE4_Color_9_G = 372;
    public const int LEDZONE4_Color_9_B = 373;
    public const int LEDZONE4_Color_10_R = 375;
    public const int LEDZONE4_Color_10_G = 376;
    public const int LEDZONE4_Color_10_B = 377;
    public const int LEDZONE5Method = 379;
    public const int LEDZONE5_Time_Step_Low = 380;
    public const int LEDZONE5_Time_Step_High = 381;
    public const int LEDZONE5_Time_Breath_High_Low = 382;
    public const int LEDZONE5_Time_Breath_High_High = 383;
    public const int LEDZONE5_Time_Breath_Low_Low = 384;
    public const int LEDZONE5_Time_Breath_Low_High = 385;
    public const int LEDZONE5_Show_LED_count = 386;
    public const int LEDZONE5_Color_1_Brightness = 387;
    public const int LEDZONE5_Color_1_R = 388;
    public const int LEDZONE5_Color_1_G = 389;
    public const int LEDZONE5_Color_1_B = 390;
    public const int LEDZONE5_Color_2_R = 392;
    public const int LEDZONE5_Color_2_G = 393;
    public const int LEDZONE5_Color_2_B = 394;
    public const int LEDZONE5_Color_3_R = 396;
    public const int LEDZONE5_Color_3_G = 397;
    public const int LEDZONE5_Color_3_B = 398;
    public const int LEDZONE5_Color_4_R = 400;
    public const int LEDZONE5_Color_4_G = 401;
    public const int LEDZONE5_Color_4_B = 402;
    public const int LEDZONE5_Color_5_R = 404;
    public const int LEDZONE5_Color_5_G = 405;
    public const int LEDZONE5_Color_5_B = 406;
    public const int LEDZONE5_Color_6_R = 408;
    public const int LEDZONE5_Color_6_G = 409;
    public const int LEDZONE5_Color_6_B = 410;
    public const int LEDZONE5_Color_7_R = 412;
    public const int LEDZONE5_Color_7_G = 413;
    public const int LEDZONE5_Color_7_B = 414;
    public const int LEDZONE5_Color_8_R = 416;
    public const int LEDZONE5_Color_8_G = 417;
    public const int LEDZONE5_Color_8_B = 418;
    public const int LEDZONE5_Color_9_R = 420;
    public const int LEDZONE5_Color_9_G = 421;
    public const int LEDZONE5_Color_9_B = 422;
    public const int LEDZONE5_Color_10_R = 424;
    public const int LEDZONE5_Color_10_G = 425;
    public const int LEDZONE5_Color_10_B = 426;
    public const int LEDZONE6Method = 428;
    public const int LEDZONE6_Time_Step_Low = 429;
    public const int LEDZONE6_Time_Step_High = 430;
    public const int LEDZONE6_Time_Breath_High_Low = 431;
    public const int LEDZONE6_Time_Breath_High_High = 432;
    public const int LEDZONE6_Time_Breath_Low_Low = 433;
    public const int LEDZONE6_Time_Breath_Low_High = 434;
    public const int LEDZONE6_Show_LED_count = 435;
    public const int LEDZONE6_Color_1_Brightness = 436;
    public const int LEDZONE6_Color_1_R = 437;
    public const int LEDZONE6_Color_1_G = 438;
    public const int LEDZONE6_Color_1_B = 439;
    public const int LEDZONE6_Color_2_R = 441;
    public const int LEDZONE6_Color_2_G = 442;
    public const int LEDZONE6_Color_2_B = 443;
    public const int LEDZONE6_Color_3_R = 445;
    public const int LEDZONE6_Color_3_G = 446;
    public const int LEDZONE6_Color_3_B = 447;
    public const int LEDZONE6_Color_4_R = 449;
    public const int LEDZONE6_Color_4_G = 450;
    public const int LEDZONE6_Color_4_B = 451;
    public const int LEDZONE6_Color_5_R = 453;
    public const int LEDZONE6_Color_5_G = 454;
    public const int LEDZONE6_Color_5_B = 455;
    public const int LEDZONE6_Color_6_R = 457;
    public const int LEDZONE6_Color_6_G = 458;
    public const int LEDZONE6_Color_6_B = 459;
    public const int LEDZONE6_Color_7_R = 461;
    public const int LEDZONE6_Color_7_G = 462;
    public const int LEDZONE6_Color_7_B = 463;
    public const int LEDZONE6_Color_8_R = 465;
    public const int LEDZONE6_Color_8_G = 466;
    public const int LEDZONE6_Color_8_B = 467;
    public const int LEDZONE6_Color_9_R = 469;
    public const int LEDZONE6_Color_9_G = 470;
    public const int LEDZONE6_Color_9_B = 471;
    public const int LEDZONE6_Color_10_R = 473;
    public const int LEDZONE6_Color_10_G = 474;
    public const int LEDZONE6_Color_10_B = 475;
    public const int LEDZONE7Method = 477;
    public const int LEDZONE7_Time_Step_Low = 478;
    public const int LEDZONE7_Time_Step_High = 479;
    public const int LEDZONE7_Time_Breath_High_Low = 480;
    public const int LEDZONE7_Time_Breath_High_High = 481;
    public const int LEDZONE7_Time_Breath_Low_Low = 482;
    public const int LEDZONE7_Time_Breath_Low_High = 483;
    public const int LEDZONE7_Show_LED_count = 484;
    public const int LEDZONE7_Color_1_Brightness = 485;
    public const int LEDZONE7_Color_1_R = 486;
    public const int LEDZONE7_Color_1_G = 487;
    public const int LEDZONE7_Color_1_B = 488;
    public const int LEDZONE7_Color_2_R = 490;
    public const int LEDZONE7_Color_2_G = 491;
    public const int LEDZONE7_Color_2_B = 492;
    public const int LEDZONE7_Color_3_R = 494;
    public const int LEDZONE7_Color_3_G = 495;
    public const int LEDZONE7_Color_3_B = 496;
    public const int LEDZONE7_Color_4_R = 498;
    public const int LEDZONE7_Color_4_G = 499;
    public const int LEDZONE7_Color_4_B = 500;
    public const int LEDZONE7_Color_5_R = 502;
    public const int LEDZONE7_Color_5_G = 503;
    public const int LEDZONE7_Color_5_B = 504;
    public const int LEDZONE7_Color_6_R = 506;
    public const int LEDZONE7_Color_6_G = 507;
    public const int LEDZONE7_Color_6_B = 508;
    public const int LEDZONE7_Color_7_R = 510;
    public const int LEDZONE7_Color_7_G = 511;
    public const int LEDZONE7_Color_7_B = 512;
    public const int LEDZONE7_Color_8_R = 514;
    public const int LEDZONE7_Color_8_G = 515;
    public const int LEDZONE7_Color_8_B = 516;
    public const int LEDZONE7_Color_9_R = 518;
    public const int LEDZONE7_Color_9_G = 519;
    public const int LEDZONE7_Color_9_B = 520;
    public const int LEDZONE7_Color_10_R = 522;
    public const int LEDZONE7_Color_10_G = 523;
    public const int LEDZONE7_Color_10_B = 524;
    public const int LEDZONE8Method = 526;
    public const int LEDZONE8_Time_Step_Low = 527;
    public const int LEDZONE8_Time_Step_High = 528;
    public const int LEDZONE8_Time_Breath_High_Low = 529;
    public const int LEDZONE8_Time_Breath_High_High = 530;
    public const int LEDZONE8_Time_Breath_Low_Low = 531;
    public const int LEDZONE8_Time_Breath_Low_High = 532;
    public const int LEDZONE8_Show_LED_count = 533;
    public const int LEDZONE8_Color_1_Brightness = 534;
    public const int LEDZONE8_Color_1_R = 535;
    public const int LEDZONE8_Color_1_G = 536;
    public const int LEDZONE8_Color_1_B = 537;
    public const int LEDZONE8_Color_2_R = 539;
    public const int LEDZONE8_Color_2_G = 540;
    public const int LEDZONE8_Color_2_B = 541;
    public const int LEDZONE8_Color_3_R = 543;
    public const int LEDZONE8_Color_3_G = 544;
    public const int LEDZONE8_Color_3_B = 545;
    public const int LEDZONE8_Color_4_R = 547;
    public const int LEDZONE8_Color_4_G = 548;
    public const int LEDZONE8_Color_4_B = 549;
    public const int LEDZONE8_Color_5_R = 551;
    public const int LEDZONE8_Color_5_G = 552;
    public const int LEDZONE8_Color_5_B = 553;
    public const int LEDZONE8_Color_6_R = 555;
    public const int LEDZONE8_Color_6_G = 556;
    public const int LEDZONE8_Color_6_B = 557;
    public const int LEDZONE8_Color_7_R = 559;
    public const int LEDZONE8_Color_7_G = 560;
    public const int LEDZONE8_Color_7_B = 561;
    public const int LEDZONE8_Color_8_R = 563;
    public const int LEDZONE8_Color_8_G = 564;
    public const int LEDZONE8_Color_8_B = 565;
    public const int LEDZONE8_Color_9_R = 567;
    public const int LEDZONE8_Color_9_G = 568;
    public const int LEDZONE8_Color_9_B = 569;
    public const int LEDZONE8_Color_10_R = 571;
    public const int LEDZONE8_Color_10_G = 572;
    public const int LEDZONE8_Color_10_B = 573;
    public const int LEDZONE9Method = 575;
    public const int LEDZONE9_Time_Step_Low = 576;
    public const int LEDZONE9_Time_Step_High = 577;
    public const int LEDZONE9_Time_Breath_High_Low = 578;
    public const int LEDZONE9_Time_Breath_High_High = 579;
    public const int LEDZONE9_Time_Breath_Low_Low = 580;
    public const int LEDZONE9_Time_Breath_Low_High = 581;
    public const int LEDZONE9_Show_LED_count = 582;
    public const int LEDZONE9_Color_1_Brightness = 583;
    public const int LEDZONE9_Color_1_R = 584;
    public const int LEDZONE9_Color_1_G = 585;
    public const int LEDZONE9_Color_1_B = 586;
    public const int LEDZONE9_Color_2_R = 588;
    public const int LEDZONE9_Color_2_G = 589;
    public const int LEDZONE9_Color_2_B = 590;
    public const int LEDZONE9_Color_3_R = 592;
    public const int LEDZONE9_Color_3_G = 593;
    public const int LEDZONE9_Color_3_B = 594;
    public const int LEDZONE9_Color_4_R = 596;
    public const int LEDZONE9_Color_4_G = 597;
    public const int LEDZONE9_Color_4_B = 598;
    public const int LEDZONE9_Color_5_R = 600;
    public const int LEDZONE9_Color_5_G = 601;
    public const int LEDZONE9_Color_5_B = 602;
    public const int LEDZONE9_Color_6_R = 604;
    public const int LEDZONE9_Color_6_G = 605;
    public const int LEDZONE9_Color_6_B = 606;
    public const int LEDZONE9_Color_7_R = 608;
    public const int LEDZONE9_Color_7_G = 609;
    public const int LEDZONE9_Color_7_B = 610;
    public const int LEDZONE9_Color_8_R = 612;
    public const int LEDZONE9_Color_8_G = 613;
    public const int LEDZONE9_Color_8_B = 614;
    public const int LEDZONE9_Color_9_R = 616;
    public const int LEDZONE9_Color_9_G = 617;
    public const int LEDZONE9_Color_9_B = 618;
    public const int LEDZONE9_Color_10_R = 620;
    public const int LEDZONE9_Color_10_G = 621;
    public const int LEDZONE9_Color_10_B = 622;
    /// <summary>
    /// Zone 10 runs from 183 + 9*49 = 624 to 672, the last LED byte before the mouse pad setting.
    /// </summary>
    public const int LEDZONE10Method = 624;
    public const int LEDZONE10_Time_Step_Low = 625;
    public const int LEDZONE10_Time_Step_High = 626;
    public const int LEDZONE10_Time_Breath_High_Low = 627;
    public const int LEDZONE10_Time_Breath_High_High = 628;
    public const int LEDZONE10_Time_Breath_Low_Low = 629;
    public const int LEDZONE10_Time_Breath_Low_High = 630;
    public const int LEDZONE10_Show_LED_count = 631;
    public const int LEDZONE10_Color_1_Brightness = 632;
    public const int LEDZONE10_Color_1_R = 633;
    public const int LEDZONE10_Color_1_G = 634;
    public const int LEDZONE10_Color_1_B = 635;
    public const int LEDZONE10_Color_2_R = 637;
    public const int LEDZONE10_Color_2_G = 638;
    public const int LEDZONE10_Color_2_B = 639;
    public const int LEDZONE10_Color_3_R = 641;
    public const int LEDZONE10_Color_3_G = 642;
    public const int LEDZONE10_Color_3_B = 643;
    public const int LEDZONE10_Color_4_R = 645;
    public const int LEDZONE10_Color_4_G = 646;
    public const int LEDZONE10_Color_4_B = 647;
    public const int LEDZONE10_Color_5_R = 649;
    public const int LEDZONE10_Color_5_G = 650;
    public const int LEDZONE10_Color_5_B = 651;
    public const int LEDZONE10_Color_6_R = 653;
    public const int LEDZONE10_Color_6_G = 654;
    public const int LEDZONE10_Color_6_B = 655;
    public const int LEDZONE10_Color_7_R = 657;
    public const int LEDZONE10_Color_7_G = 658;
    public const int LEDZONE10_Color_7_B = 659;
    public const int LEDZONE10_Color_8_R = 661;
    public const int LEDZONE10_Color_8_G = 662;
    public const int LEDZONE10_Color_8_B = 663;
    public const int LEDZONE10_Color_9_R = 665;
    public const int LEDZONE10_Color_9_G = 666;
    public const int LEDZONE10_Color_9_B = 667;
    public const int LEDZONE10_Color_10_R = 669;
    public const int LEDZONE10_Color_10_G = 670;
    public const int LEDZONE10_Color_10_B = 671;
    /// <summary>
    /// These bytes follow the LED table, which ends at 672. The four sniper bytes 674..677 are what
    /// UpdateSniperButton copies, in this order, into parameters 1..4 of every button set to
    /// Sniper.
    /// </summary>
    public const int Mouse_Pad_Number = 673;
    public const int SniperX_Low = 674;
    public const int SniperX_High = 675;
    public const int SniperY_Low = 676;
    public const int SniperY_High = 677;
    /// <summary>
    /// The profile name and each macro name take 30 bytes of UTF-16, which is at most 15
    /// characters. GettheNameString decodes such a field up to its first zero character.
    /// </summary>
    public const int ProfileNameAdd = 680;
    /// <summary>
    /// Macro n's name starts at 710 + 30(n-1). For example, Macro26 is at 710 + 750 = 1460 and ends
    /// at 1489, well inside ProfileMemSize.
    /// </summary>
    public const int Macro1NameAdd = 710;
    public const int Macro2NameAdd = 740;
    public const int Macro3NameAdd = 770;
    public const int Macro4NameAdd = 800;
    public const int Macro5NameAdd = 830;
    public const int Macro6NameAdd = 860;
    public const int Macro7NameAdd = 890;
    public const int Macro8NameAdd = 920;
    public const int Macro9NameAdd = 950;
    public const int Macro10NameAdd = 980;
    public const int Macro11NameAdd = 1010;
    public const int Macro12NameAdd = 1040;
    public const int Macro13NameAdd = 1070;
    public const int Macro14NameAdd = 1100;
    public const int Macro15NameAdd = 1130;
    public const int Macro16NameAdd = 1160;
    public const int Macro17NameAdd = 1190;
    public const int Macro18NameAdd = 1220;
    public const int Macro19NameAdd = 1250;
    public const int Macro20NameAdd = 1280;
    public const int Macro21NameAdd = 1310;
    public const int Macro22NameAdd = 1340;
    public const int Macro23NameAdd = 1370;
    public const int Macro24NameAdd = 1400;
    public const int Macro25NameAdd = 1430;
    public const int Macro26NameAdd = 1460;
    /// <summary>
    /// DefaultProfiles uses this size both for the settings block and for each of the 26 macro
    /// slots after it. A full image is therefore 2048 * 27 = 55296 bytes.
    /// </summary>
    public const int ProfileMemSize = 2048;
    public const int MacroWriteDelay = 20;
    /// <summary>
    /// These sizes and selections are static ints, so they read 0 until something assigns them.
    /// </summary>
    public static int MacroSize;
    public static int ProfileSize;
    public static int UseMacro;
    public static int UseProfile;
    /// <summary>
    /// Start offsets of each macro's data. Being static ints, they read 0 until assigned.
    /// </summary>
    public static int Macro1DataAddress;
    public static int Macro2DataAddress;
    public static int Macro3DataAddress;
    public static int Macro4DataAddress;
    public static int Macro5DataAddress;
    public static int Macro6DataAddress;
    public static int Macro7DataAddress;
    public static int Macro8DataAddress;
    public static int Macro9DataAddress;
    public static int Macro10DataAddress;
    public static int Macro11DataAddress;
    public static int Macro12DataAddress;
    public static int Macro13DataAddress;
    public static int Macro14DataAddress;
    public static int Macro15DataAddress;
    public static int Macro16DataAddress;
    public static int Macro17DataAddress;
    public static int Macro18DataAddress;
    public static int Macro19DataAddress;
    public static int Macro20DataAddress;
    public static int Macro21DataAddress;
    public static int Macro22DataAddress;
    public static int Macro23DataAddress;
    public static int Macro24DataAddress;
    public static int Macro25DataAddress;
    public static int Macro26DataAddress;
    #endregion

    #region Workers and callbacks
    /// <summary>
    /// The BackgroundWorker fields are null until assigned. Work they run in DoWork executes on a
    /// thread-pool thread, which is why the transport below takes DeviceLock around every HID call.
    /// </summary>
    private static BackgroundWorker LinkProgram;
    private static BackgroundWorker ResetAllProfiles_Thread;
    private static BackgroundWorker Reset_Quasatia_AllProfiles_Thread;
    private static BackgroundWorker Reset_Quasatia_MP413_AllProfiles_Thread;
    private static BackgroundWorker Reset_Quasatia_MP445_AllProfiles_Thread;
    private static BackgroundWorker Reset_Quasatia_MP454_AllProfiles_Thread;
    private static BackgroundWorker ResetLowEndAllProfiles_Thread;
    private static BackgroundWorker Write_MEM_BLOCK_Thread;
    private static BackgroundWorker WriteProfileBlock_Thread;
    private static BackgroundWorker WriteLowEndProfileBlock_Thread;
    private static BackgroundWorker ReadProfileBlock_Thread;
    private static BackgroundWorker ReadLowEndProfileBlock_Thread;
    private static BackgroundWorker ReadOnebyteProfile_Thread;
    private static BackgroundWorker WriteOnebyteProfile_Thread;
    private static BackgroundWorker GetLEDZONE_Thread;

    /// <summary>
    /// The callback delegates are static and null until set. Code that invokes one must have wired
    /// it first.
    /// </summary>
    private static Profile_DPICallBack ProfileDPI;
    private static ButtonTesModeCallBack ButtonTesMode;
    private static LaunchAPCallBack LaunchAP;
    private static ButtonEnableCallBack ButtonEnable;
    private static Cal_SensorCallBack Cal_Sensor;
    private static ResetDevicePercentageCallBack ResetDevicePercentage;
    private static WriteDevicePercentageCallBack WriteDevicePercentage;
    private static ReadDevicePercentageCallBack ReadDevicePercentage;
    private static GetDeviceSettingCallBack GetDeviceSetting;
    private static RawKeyboardInput_CallBack RawKeyboardInput;
    private static RawHIDInput_CallBack RawHIDInputX;
    private static RawMouseInput_CallBack RawMouseInput;
    #endregion

    #region State
    public static string ModelName;
    public static int DPIStep;
    public static byte ReportID;
    public static ProfileStData ProfileTempData;
    /// <summary>
    /// The array of ArrayLists is null until it is created and filled.
    /// </summary>
    internal static ArrayList[] Device;
    internal static bool ThreadFlag;
    internal static int Retry;
    internal static string CurrentApp;
    internal static string NowApp;
    internal static bool keydown;
    /// <summary>
    /// One flag for each left and right modifier key. All start false.
    /// </summary>
    internal static bool Lctrl, Lshift, Lalt, Lwin, Rctrl, Rshift, Ralt, Rwin;
    internal static Data D;
    internal static Macro.Macrox[] KeyData;
    internal static bool[] ButtonState;
    internal static byte[] ButtonTestMode;
    internal static byte[] LEDInit;
    internal static byte[] Leave_ButtonTestMode;
    internal static string[,] GeviceInfo;
    internal static byte[] SensorAcc;
    internal static int WatchTemp;
    /// <summary>
    /// Null until a Stopwatch is assigned, so reading it before then throws.
    /// </summary>
    internal static Stopwatch WatchTime;
    internal static int zz;
    // Battery reading (mV) below which each level 0..89 is reported.
    internal static int[] BatS = Enumerable.Range(0, 90).Select(i => 3500 + i * 8).ToArray();
    #endregion

    #region HID transport
    /// <summary>
    /// One cached Win32 handle shared by every transport call. It starts invalid, so the first
    /// OpenUseDevice always opens the device.
    /// </summary>
    private static IntPtr DeviceHandle = NativeMethods.INVALID_HANDLE_VALUE;
    private static string DeviceHandlePath = "";
    /// <summary>
    /// Every HID call takes this lock around OpenUseDevice and the native call. That serialises
    /// access from the workers and the UI and keeps one thread from reopening the handle while
    /// another is using it.
    /// </summary>
    private static readonly object DeviceLock = new object();

    /// <summary>
    /// Handle of the device UseDevice names, opened for reading and writing on first use and
    /// reopened when another device is selected.
    /// </summary>
    private static IntPtr OpenUseDevice()
    {
        // This is checked and changed without a lock of its own, so OpenUseDevice must only be
        // called inside lock(DeviceLock) as the transport methods do. If CreateFile failed
        // earlier, the handle is still invalid and the open is tried again on this call.
        if (DeviceHandlePath != UseDevice || DeviceHandle == NativeMethods.INVALID_HANDLE_VALUE)
        {
            // Closes the old device's handle before it is replaced, so switching UseDevice does
            // not leave handles open.
            if (DeviceHandle != NativeMethods.INVALID_HANDLE_VALUE)
                NativeMethods.CloseHandle(DeviceHandle);
            // Win32 constants: 0xC0000000 is GENERIC_READ | GENERIC_WRITE, share mode 3 is
            // FILE_SHARE_READ | FILE_SHARE_WRITE, creation 3 is OPEN_EXISTING, and flags 0 mean
            // synchronous I/O. So ReadFile in SetInterrupt_out blocks until a report arrives.
            DeviceHandle = NativeMethods.CreateFile(UseDevice, 0xC0000000, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
            DeviceHandlePath = UseDevice;
        }
        return DeviceHandle;
    }

    /// <summary>
    /// Sends Data as one feature report of ForceLength bytes (UseReportLength when 0), zero-padded,
    /// then waits Delay milliseconds.
    /// </summary>
    private static bool SetFeature(byte[] Data, int Delay = 10, uint ForceLength = 0)
    {
        // The report length is ForceLength if given, else UseReportLength. For example,
        // ForceLength 9 with a 3-byte Data sends 9 bytes whose last six are zero. A Data longer
        // than the report is cut to the report length.
        uint Length = ForceLength != 0 ? ForceLength : UseReportLength;
        byte[] Report = new byte[Length];
        Array.Copy(Data, Report, Math.Min(Data.Length, Report.Length));
        bool Result;
        lock (DeviceLock)
        {
            Result = NativeMethods.HidD_SetFeature(OpenUseDevice(), Report, Length);
        }
        // The sleep happens after the lock is released, so other threads can reach the device
        // during the wait. The result of HidD_SetFeature is returned unchanged, false meaning the
        // report was not sent.
        Thread.Sleep(Delay);
        return Result;
    }

    /// <summary>
    /// Same as GetFeatureWithReportID with the arguments in the other order.
    /// </summary>
    private static bool GetFeature(out byte[] Data, byte ID)
    {
        return GetFeatureWithReportID(ID, out Data);
    }

    /// <summary>
    /// Reads one feature report of UseReportLength bytes whose first byte is the report ID.
    /// </summary>
    private static bool GetFeatureWithReportID(byte ID, out byte[] Data)
    {
        // HID feature reads need the report ID in byte 0 of the buffer, and the device fills in
        // the rest. Callers should check the returned flag before trusting the bytes.
        Data = new byte[UseReportLength];
        Data[0] = ID;
        lock (DeviceLock)
        {
            return NativeMethods.HidD_GetFeature(OpenUseDevice(), Data, UseReportLength);
        }
    }

    /// <summary>
    /// Unlike SetFeature there is no delay, and the length is always UseReportLength. Data is
    /// zero-padded or cut to fit, as in SetFeature.
    /// </summary>
    private static bool SetOutput(byte[] Data)
    {
        byte[] Report = new byte[UseReportLength];
        Array.Copy(Data, Report, Math.Min(Data.Length, Report.Length));
        lock (DeviceLock)
        {
            return NativeMethods.HidD_SetOutputReport(OpenUseDevice(), Report, UseReportLength);
        }
    }

    /// <summary>
    /// Writes Data as an interrupt-out report, waits Delay milliseconds and, with Read set, replaces
    /// Data with the next input report.
    /// </summary>
    private static bool SetInterrupt_out(ref byte[] Data, int Delay, bool Read)
    {
        // The write buffer is a padded copy, so the caller's array is left alone unless a read
        // replaces it.
        byte[] Report = new byte[UseReportLength];
        Array.Copy(Data, Report, Math.Min(Data.Length, Report.Length));
        uint Done;
        lock (DeviceLock)
        {
            // A failed write returns false at once, with no delay and no read.
            if (!NativeMethods.WriteFile(OpenUseDevice(), Report, UseReportLength, out Done, IntPtr.Zero))
                return false;
        }
        // The lock is not held during the delay or between the write and the read.
        Thread.Sleep(Delay);
        // Without Read the caller's Data is left as sent.
        if (!Read)
            return true;
        byte[] Input = new byte[UseReportLength];
        lock (DeviceLock)
        {
            // On the synchronous handle this blocks until the device sends an input report.
            if (!NativeMethods.ReadFile(OpenUseDevice(), Input, UseReportLength, out Done, IntPtr.Zero))
                return false;
        }
        // Data is replaced only after a successful read. On any failure the caller still holds the
        // request bytes it passed in.
        Data = Input;
        return true;
    }
    #endregion

    #region Helpers
    /// <summary>
    /// Tests one bit, counting from 0 at the lowest bit. For example, Data 0x05 with Bit 2 gives
    /// (0x05 &gt;&gt; 2) &amp; 1 = 1, so true; with Bit 1 it gives 0x02 &amp; 1 = 0, so false.
    /// </summary>
    private static bool GetBitState(byte Data, int Bit)
    {
        return ((Data >> Bit) & 0x01) == 0x01;
    }

    /// <summary>
    /// Same test on an int. Bit may be above 7; for example, 0x0100 with Bit 8 is true.
    /// </summary>
    private static bool Get16BitState(int Data, int Bit)
    {
        return ((Data >> Bit) & 0x0001) == 0x0001;
    }

    /// <summary>
    /// The five button bytes of a KeyFunction name (function code and four parameters).
    /// </summary>
    private static byte[] GetKeyFunctionData(string Function)
    {
        // If no row has this name, the result stays five zero bytes.
        byte[] Data = new byte[5];
        // Each KeyFunction row holds a name in column 0, then five hex strings: the function code
        // and four parameters.
        for (int i = 0; i < KeyFunction.GetLength(0); i++)
        {
            if (KeyFunction[i, 0] == Function)
            {
                for (int j = 0; j < 5; j++)
                    Data[j] = Convert.ToByte(KeyFunction[i, j + 1], 16);
                // Only the first row with the name is used.
                break;
            }
        }
        return Data;
    }

    /// <summary>
    /// The KeyFunction name of a button's five bytes: an exact match first, else the entry of the
    /// same function code whose parameters are all zero (Macro, Sniper ...). A Launch AP button
    /// shows the name of the program registered for it.
    /// </summary>
    private static string Get_Key_Name(int Button, byte[] Data)
    {
        // For a launch button, the stored program name wins over the table. If none is stored, the
        // normal table lookup below still runs.
        if (Data[0] == 0x0F)
        {
            using (var Key = openModelRegistry())
            {
                // The value name is built from the current ProfileData.ProfileNum, not from a
                // parameter. For example, profile 2, button 5 reads "Profile2Button5AppName".
                // GetLaunchAP reads the program path from the same name without the "Name" suffix.
                object App = Key.GetValue("Profile" + ProfileData.ProfileNum.ToString() + "Button" + Button.ToString() + "AppName");
                if (App != null)
                    return App.ToString();
            }
        }
        // Holds the fallback: the first row with the same function code whose four parameters are
        // all "00".
        string Name = "";
        for (int i = 0; i < KeyFunction.GetLength(0); i++)
        {
            // Rows with a different function code are skipped, so an unknown code returns the
            // empty result.
            if (Convert.ToByte(KeyFunction[i, 1], 16) != Data[0])
                continue;
            // Same stays true only if all four parameters equal Data[1..4]. Zero stays true only
            // if the row's four parameter strings are exactly "00". That is a text comparison, so
            // a row written as "0" would not count.
            bool Same = true, Zero = true;
            for (int j = 1; j < 5; j++)
            {
                Same &= Convert.ToByte(KeyFunction[i, j + 1], 16) == Data[j];
                Zero &= KeyFunction[i, j + 1] == "00";
            }
            // An exact match returns at once, even if a zero-parameter row was seen earlier. For
            // example, with Data {0x10, 0x20, 0x03, 0x20, 0x03}, a Sniper row with "00" parameters
            // is only the fallback unless some row holds exactly these parameters.
            if (Same)
                return KeyFunction[i, 0];
            // Only the first zero-parameter row is kept, so table order decides which name shows.
            if (Zero && Name == "")
                Name = KeyFunction[i, 0];
        }
        return Name;
    }

    /// <summary>
    /// Decodes a UTF-16 name field up to its first zero character.
    /// </summary>
    internal static string GettheNameString(byte[] Name)
    {
        // Encoding.Unicode is little-endian UTF-16. A 30-byte field decodes to 15 characters, and
        // an odd trailing byte decodes to a replacement character.
        string Text = Encoding.Unicode.GetString(Name);
        int End = Text.IndexOf('\0');
        // If there is no zero character, the whole decoded text is returned. For example, the
        // bytes 'P',0,'r',0,0,0,... give "Pr".
        return End < 0 ? Text : Text.Substring(0, End);
    }

    /// <summary>
    /// Inverse of UpdateSensorDatatoUI: the raw sensor value that it shows as Data.
    /// </summary>
    private static int UpdateUIDatatoSensor(int Data)
    {
        // Brute-force search: it can call UpdateSensorDatatoUI up to 65536 times, from 0 upward.
        // So it returns the smallest raw value that maps to Data.
        for (int Raw = 0; Raw <= 0xFFFF; Raw++)
        {
            // Raw equal to Data is skipped, so a raw value that already shows as itself is never
            // chosen here.
            if (Raw != Data && UpdateSensorDatatoUI(Raw) == Data)
                return Raw;
        }
        // If no other raw value in 0..0xFFFF maps to Data, Data itself comes back unchanged.
        return Data;
    }

    /// <summary>
    /// Starts the program registered for the profile and button that sent the launch key.
    /// </summary>
    private static bool GetLaunchAP(int nProfile, int Button, bool Run)
    {
        // The path sits under "Profile{n}Button{b}App" in the model's registry key. For example,
        // profile 1, button 7 reads "Profile1Button7App".
        object App;
        using (var Key = openModelRegistry())
            App = Key.GetValue("Profile" + nProfile.ToString() + "Button" + Button.ToString() + "App");
        // The registry is read even when Run is false, but nothing starts. A missing or empty
        // entry also returns false.
        if (!Run || App == null || App.ToString() == "")
            return false;
        // Process.Start hands the text to the shell, which can open a file, a program or a
        // document. If it cannot be started, the Win32Exception is not caught here.
        Process.Start(App.ToString());
        return true;
    }

    /// <summary>
    /// Factory image of the six profiles that the resets write: 1000 Hz, DPI 400/800/1600/3200
    /// with 800 active, left/right/middle/back/forward and DPI cycle on B1-B6, the wheel scrolling,
    /// other buttons disabled, zone 1 lit red, names "Profile1".."Profile6".
    /// </summary>
    private static byte[][] DefaultProfiles()
    {
        // Each of the six images is built separately, so changing one does not affect the others.
        byte[][] Profiles = new byte[6][];
        // Entries for B1..B6 in slot order: function 0x01 with one bit set in the first parameter
        // (0x01, 0x02, 0x04, 0x08, 0x10), then 0x0B for B6.
        byte[][] Buttons =
        {
            new byte[] { 0x01, 0x01, 0, 0, 0 }, new byte[] { 0x01, 0x02, 0, 0, 0 }, new byte[] { 0x01, 0x04, 0, 0, 0 },
            new byte[] { 0x01, 0x08, 0, 0, 0 }, new byte[] { 0x01, 0x10, 0, 0, 0 }, new byte[] { 0x0B, 0, 0, 0, 0 }
        };
        for (int i = 0; i < 6; i++)
        {
            // A whole profile image: the settings and the 26 macro slots after them.
            byte[] Data = new byte[ProfileMemSize + ProfileMemSize * 0x1A];
            // Offset 0 gets 0x01. Settings 1..18 stay zero.
            Data[0x00] = 0x01;
            Data[DPI] = 0x41;
            Data[DPIONOFF] = 0x0F;
            // Levels 1..4 get X low = Y low = 4 << Level, that is 4, 8, 16 and 32, with the high
            // bytes left at 0. Levels 5..8 stay all zero. For example, level 3 X low is at 21 + 8
            // = 29 and holds 16.
            for (int Level = 0; Level < 4; Level++)
            {
                Data[DPI1X_Low + Level * 4] = (byte)(4 << Level);
                Data[DPI1Y_Low + Level * 4] = (byte)(4 << Level);
            }
            // Walks the 24 button slots from 53 to 168. n is the button index 0..23. The first six
            // take the Buttons table, and every other slot gets all five bytes 0xFF. The wheel
            // slots at 173 and 178 are outside this loop.
            for (int Button = B1Function; Button < WheelUpFunction; Button += 5)
            {
                int n = (Button - B1Function) / 5;
                for (int k = 0; k < 5; k++)
                    Data[Button + k] = n < Buttons.Length ? Buttons[n][k] : (byte)0xFF;
            }
            // Only wheel up gets a function, 0x00 with parameter 1 set to 0x01. Every byte of
            // wheel down stays zero.
            Data[WheelUpFunction] = 0x00;
            Data[WheelUpParameter1] = 0x01;
            // Zone 1 gets method 0x01 and colour 1 with brightness 100 and R 0xFF. Its G and B and
            // every byte of zones 2..10 stay zero.
            Data[LEDZONE1Method] = 0x01;
            Data[LEDZONE1_Color_1_Brightness] = 100;
            Data[LEDZONE1_Color_1_R] = 0xFF;
            // "Profile1" is 8 characters, which is 16 bytes written at 680..695. The rest of the
            // 30-byte field stays zero, so GettheNameString reads the name back exactly.
            Encoding.Unicode.GetBytes("Profile" + (i + 1).ToString()).CopyTo(Data, ProfileNameAdd);
            Profiles[i] = Data;
        }
        return Profiles;
    }
    #endregion

    public partial class ProfileStData
    {
        /// <summary>
        /// Tells bindings that Name changed; while PropertyChangedWrite is set the changed bytes
        /// also go to the device.
        /// </summary>
        protected void OnPropertyChanged(string Name)
        {
            // The device write comes before the binding notification. While PropertyChangedWrite
            // is set, every property change therefore costs a device write before the UI hears of
            // it.
            if (PropertyChangedWrite)
                WriteOnebyteProfile();
            // With no subscribers the event is skipped.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(Name));
        }

        /// <summary>
        /// Buttons set to Sniper carry the sniper speed as parameters: copies the sniper bytes
        /// into them.
        /// </summary>
        private void UpdateSniperButton()
        {
            // The loop covers 26 slots: B1..B24 plus wheel up and wheel down (53 to 178 in steps
            // of 5). It includes byte 148, so a Profile value of 0x10 is handled like a Sniper
            // function.
            for (int Button = B1Function; Button <= WheelDownFunction; Button += 5)
            {
                // Only the current profile's image, FullData[ProfileNum], is changed.
                if (FullData[ProfileNum][Button] == 0x10)
                {
                    // For example, B3 at 63 with function 0x10 gets bytes 674..677 copied into
                    // 64..67 in X low, X high, Y low, Y high order. Run this after the sniper
                    // bytes change so the buttons stay in step.
                    FullData[ProfileNum][Button + 1] = FullData[ProfileNum][SniperX_Low];
                    FullData[ProfileNum][Button + 2] = FullData[ProfileNum][SniperX_High];
                    FullData[ProfileNum][Button + 3] = FullData[ProfileNum][SniperY_Low];
                    FullData[ProfileNum][Button + 4] = FullData[ProfileNum][SniperY_High];
                }
            }
        }
    }

    public partial class InverseBooleanConverter
    {
        /// <summary>
        /// The unboxing cast throws on a null or non-bool value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        /// <summary>
        /// Applies the same negation, so Convert followed by ConvertBack returns the original
        /// value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}

internal partial class Macro
{
    /// <summary>
    /// Makes the installed input language with this handle the current one.
    /// </summary>
    internal static void LanguageSelect(IntPtr Handle)
    {
        // The loop has no break, so every installed language is checked. If none has this handle,
        // the current input language stays as it was.
        foreach (InputLanguage Language in InputLanguage.InstalledInputLanguages)
        {
            if (Language.Handle == Handle)
                InputLanguage.CurrentInputLanguage = Language;
        }
    }
}
