using System;
using System.CodeDom.Compiler;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;
using Core.Container.Registry;
using Mobile.Infrastructure.Server.ChartSource.TickBars;
using Mobile.Infrastructure.Server.Trading;
using Mobile.ViewModels.Apps.Blotter.Items.Target;

namespace Mobile.Infrastructure.Container
{
	/// <summary>
	/// A job of <see cref="CompileTimeRegistrations"/> is providing component registration 
	/// descriptors in the compiled code for IoC container.
	/// </summary>
	[GeneratedCode("cDeployer", null)]
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		#region Registrations

		private static SingleThreadComponentRegistration[] CreateRegistrations(
			Type implementationType, 
			InstanceKind instanceKind,
			Owned owned,
			params Type[] serviceTypes)
		{
			var serviceSource = new KeyedInstanceServiceSource(
				InstanceKey.CreateRuntimeKey(
					instanceKind: instanceKind,
					owned: owned,
					implementationType: implementationType,
					opaqueRegistrationName: null), 
				new ReflectionDependencyFactory(implementationType));

			return CreateRegistrations(serviceTypes, serviceSource);
		}

		private static SingleThreadComponentRegistration[] CreateRegistrations(
			Type[] serviceTypes,
			KeyedInstanceServiceSource serviceSource)
		{
			var registrations = 
				new SingleThreadComponentRegistration[serviceTypes.Length];
			
			for (var i = 0; i < serviceTypes.Length; i++)
			{
				var registration = new SingleThreadComponentRegistration(serviceTypes[i]);
				registration.Add(serviceSource);
				registrations[i] = registration;
			}

			return registrations;
		}

		#endregion

		private int GetHash(string s)
		{
			var hash = 0;
			for (var i = 0; i < s.Length; i++)
			{
				hash += s[i];
			}
			return hash % 500;
		}

		#region ICompileTimeRegistrations

		public SingleThreadComponentRegistration[] GetRegistrations(Type serviceType)
		{
			switch (GetHash(serviceType.Name))
			{
				case 0: return GetRegistrations0(serviceType);
				case 1: return GetRegistrations1(serviceType);
				case 2: return GetRegistrations2(serviceType);
				case 3: return GetRegistrations3(serviceType);
				case 4: return GetRegistrations4(serviceType);
				case 5: return GetRegistrations5(serviceType);
				case 6: return GetRegistrations6(serviceType);
				case 7: return GetRegistrations7(serviceType);
				case 8: return GetRegistrations8(serviceType);
				case 9: return GetRegistrations9(serviceType);
				case 10: return GetRegistrations10(serviceType);
				case 11: return GetRegistrations11(serviceType);
				case 12: return GetRegistrations12(serviceType);
				case 13: return GetRegistrations13(serviceType);
				case 14: return GetRegistrations14(serviceType);
				case 15: return GetRegistrations15(serviceType);
				case 16: return GetRegistrations16(serviceType);
				case 17: return GetRegistrations17(serviceType);
				case 18: return GetRegistrations18(serviceType);
				case 19: return GetRegistrations19(serviceType);
				case 20: return GetRegistrations20(serviceType);
				case 21: return GetRegistrations21(serviceType);
				case 22: return GetRegistrations22(serviceType);
				case 23: return GetRegistrations23(serviceType);
				case 24: return GetRegistrations24(serviceType);
				case 25: return GetRegistrations25(serviceType);
				case 26: return GetRegistrations26(serviceType);
				case 27: return GetRegistrations27(serviceType);
				case 28: return GetRegistrations28(serviceType);
				case 29: return GetRegistrations29(serviceType);
				case 30: return GetRegistrations30(serviceType);
				case 31: return GetRegistrations31(serviceType);
				case 32: return GetRegistrations32(serviceType);
				case 33: return GetRegistrations33(serviceType);
				case 34: return GetRegistrations34(serviceType);
				case 35: return GetRegistrations35(serviceType);
				case 36: return GetRegistrations36(serviceType);
				case 37: return GetRegistrations37(serviceType);
				case 38: return GetRegistrations38(serviceType);
				case 39: return GetRegistrations39(serviceType);
				case 40: return GetRegistrations40(serviceType);
				case 41: return GetRegistrations41(serviceType);
				case 42: return GetRegistrations42(serviceType);
				case 43: return GetRegistrations43(serviceType);
				case 44: return GetRegistrations44(serviceType);
				case 45: return GetRegistrations45(serviceType);
				case 46: return GetRegistrations46(serviceType);
				case 47: return GetRegistrations47(serviceType);
				case 48: return GetRegistrations48(serviceType);
				case 49: return GetRegistrations49(serviceType);
				case 50: return GetRegistrations50(serviceType);
				case 51: return GetRegistrations51(serviceType);
				case 52: return GetRegistrations52(serviceType);
				case 53: return GetRegistrations53(serviceType);
				case 54: return GetRegistrations54(serviceType);
				case 55: return GetRegistrations55(serviceType);
				case 56: return GetRegistrations56(serviceType);
				case 57: return GetRegistrations57(serviceType);
				case 58: return GetRegistrations58(serviceType);
				case 59: return GetRegistrations59(serviceType);
				case 60: return GetRegistrations60(serviceType);
				case 61: return GetRegistrations61(serviceType);
				case 62: return GetRegistrations62(serviceType);
				case 63: return GetRegistrations63(serviceType);
				case 64: return GetRegistrations64(serviceType);
				case 65: return GetRegistrations65(serviceType);
				case 66: return GetRegistrations66(serviceType);
				case 67: return GetRegistrations67(serviceType);
				case 68: return GetRegistrations68(serviceType);
				case 69: return GetRegistrations69(serviceType);
				case 70: return GetRegistrations70(serviceType);
				case 71: return GetRegistrations71(serviceType);
				case 72: return GetRegistrations72(serviceType);
				case 73: return GetRegistrations73(serviceType);
				case 74: return GetRegistrations74(serviceType);
				case 75: return GetRegistrations75(serviceType);
				case 76: return GetRegistrations76(serviceType);
				case 77: return GetRegistrations77(serviceType);
				case 78: return GetRegistrations78(serviceType);
				case 79: return GetRegistrations79(serviceType);
				case 80: return GetRegistrations80(serviceType);
				case 81: return GetRegistrations81(serviceType);
				case 82: return GetRegistrations82(serviceType);
				case 83: return GetRegistrations83(serviceType);
				case 84: return GetRegistrations84(serviceType);
				case 85: return GetRegistrations85(serviceType);
				case 86: return GetRegistrations86(serviceType);
				case 87: return GetRegistrations87(serviceType);
				case 88: return GetRegistrations88(serviceType);
				case 89: return GetRegistrations89(serviceType);
				case 90: return GetRegistrations90(serviceType);
				case 91: return GetRegistrations91(serviceType);
				case 92: return GetRegistrations92(serviceType);
				case 93: return GetRegistrations93(serviceType);
				case 94: return GetRegistrations94(serviceType);
				case 95: return GetRegistrations95(serviceType);
				case 96: return GetRegistrations96(serviceType);
				case 97: return GetRegistrations97(serviceType);
				case 98: return GetRegistrations98(serviceType);
				case 99: return GetRegistrations99(serviceType);
				case 100: return GetRegistrations100(serviceType);
				case 101: return GetRegistrations101(serviceType);
				case 102: return GetRegistrations102(serviceType);
				case 103: return GetRegistrations103(serviceType);
				case 104: return GetRegistrations104(serviceType);
				case 105: return GetRegistrations105(serviceType);
				case 106: return GetRegistrations106(serviceType);
				case 107: return GetRegistrations107(serviceType);
				case 108: return GetRegistrations108(serviceType);
				case 109: return GetRegistrations109(serviceType);
				case 110: return GetRegistrations110(serviceType);
				case 111: return GetRegistrations111(serviceType);
				case 112: return GetRegistrations112(serviceType);
				case 113: return GetRegistrations113(serviceType);
				case 114: return GetRegistrations114(serviceType);
				case 115: return GetRegistrations115(serviceType);
				case 116: return GetRegistrations116(serviceType);
				case 117: return GetRegistrations117(serviceType);
				case 118: return GetRegistrations118(serviceType);
				case 119: return GetRegistrations119(serviceType);
				case 120: return GetRegistrations120(serviceType);
				case 121: return GetRegistrations121(serviceType);
				case 122: return GetRegistrations122(serviceType);
				case 123: return GetRegistrations123(serviceType);
				case 124: return GetRegistrations124(serviceType);
				case 125: return GetRegistrations125(serviceType);
				case 126: return GetRegistrations126(serviceType);
				case 127: return GetRegistrations127(serviceType);
				case 128: return GetRegistrations128(serviceType);
				case 129: return GetRegistrations129(serviceType);
				case 130: return GetRegistrations130(serviceType);
				case 131: return GetRegistrations131(serviceType);
				case 132: return GetRegistrations132(serviceType);
				case 133: return GetRegistrations133(serviceType);
				case 134: return GetRegistrations134(serviceType);
				case 135: return GetRegistrations135(serviceType);
				case 136: return GetRegistrations136(serviceType);
				case 137: return GetRegistrations137(serviceType);
				case 138: return GetRegistrations138(serviceType);
				case 139: return GetRegistrations139(serviceType);
				case 140: return GetRegistrations140(serviceType);
				case 141: return GetRegistrations141(serviceType);
				case 142: return GetRegistrations142(serviceType);
				case 143: return GetRegistrations143(serviceType);
				case 144: return GetRegistrations144(serviceType);
				case 145: return GetRegistrations145(serviceType);
				case 146: return GetRegistrations146(serviceType);
				case 147: return GetRegistrations147(serviceType);
				case 148: return GetRegistrations148(serviceType);
				case 149: return GetRegistrations149(serviceType);
				case 150: return GetRegistrations150(serviceType);
				case 151: return GetRegistrations151(serviceType);
				case 152: return GetRegistrations152(serviceType);
				case 153: return GetRegistrations153(serviceType);
				case 154: return GetRegistrations154(serviceType);
				case 155: return GetRegistrations155(serviceType);
				case 156: return GetRegistrations156(serviceType);
				case 157: return GetRegistrations157(serviceType);
				case 158: return GetRegistrations158(serviceType);
				case 159: return GetRegistrations159(serviceType);
				case 160: return GetRegistrations160(serviceType);
				case 161: return GetRegistrations161(serviceType);
				case 162: return GetRegistrations162(serviceType);
				case 163: return GetRegistrations163(serviceType);
				case 164: return GetRegistrations164(serviceType);
				case 165: return GetRegistrations165(serviceType);
				case 166: return GetRegistrations166(serviceType);
				case 167: return GetRegistrations167(serviceType);
				case 168: return GetRegistrations168(serviceType);
				case 169: return GetRegistrations169(serviceType);
				case 170: return GetRegistrations170(serviceType);
				case 171: return GetRegistrations171(serviceType);
				case 172: return GetRegistrations172(serviceType);
				case 173: return GetRegistrations173(serviceType);
				case 174: return GetRegistrations174(serviceType);
				case 175: return GetRegistrations175(serviceType);
				case 176: return GetRegistrations176(serviceType);
				case 177: return GetRegistrations177(serviceType);
				case 178: return GetRegistrations178(serviceType);
				case 179: return GetRegistrations179(serviceType);
				case 180: return GetRegistrations180(serviceType);
				case 181: return GetRegistrations181(serviceType);
				case 182: return GetRegistrations182(serviceType);
				case 183: return GetRegistrations183(serviceType);
				case 184: return GetRegistrations184(serviceType);
				case 185: return GetRegistrations185(serviceType);
				case 186: return GetRegistrations186(serviceType);
				case 187: return GetRegistrations187(serviceType);
				case 188: return GetRegistrations188(serviceType);
				case 189: return GetRegistrations189(serviceType);
				case 190: return GetRegistrations190(serviceType);
				case 191: return GetRegistrations191(serviceType);
				case 192: return GetRegistrations192(serviceType);
				case 193: return GetRegistrations193(serviceType);
				case 194: return GetRegistrations194(serviceType);
				case 195: return GetRegistrations195(serviceType);
				case 196: return GetRegistrations196(serviceType);
				case 197: return GetRegistrations197(serviceType);
				case 198: return GetRegistrations198(serviceType);
				case 199: return GetRegistrations199(serviceType);
				case 200: return GetRegistrations200(serviceType);
				case 201: return GetRegistrations201(serviceType);
				case 202: return GetRegistrations202(serviceType);
				case 203: return GetRegistrations203(serviceType);
				case 204: return GetRegistrations204(serviceType);
				case 205: return GetRegistrations205(serviceType);
				case 206: return GetRegistrations206(serviceType);
				case 207: return GetRegistrations207(serviceType);
				case 208: return GetRegistrations208(serviceType);
				case 209: return GetRegistrations209(serviceType);
				case 210: return GetRegistrations210(serviceType);
				case 211: return GetRegistrations211(serviceType);
				case 212: return GetRegistrations212(serviceType);
				case 213: return GetRegistrations213(serviceType);
				case 214: return GetRegistrations214(serviceType);
				case 215: return GetRegistrations215(serviceType);
				case 216: return GetRegistrations216(serviceType);
				case 217: return GetRegistrations217(serviceType);
				case 218: return GetRegistrations218(serviceType);
				case 219: return GetRegistrations219(serviceType);
				case 220: return GetRegistrations220(serviceType);
				case 221: return GetRegistrations221(serviceType);
				case 222: return GetRegistrations222(serviceType);
				case 223: return GetRegistrations223(serviceType);
				case 225: return GetRegistrations225(serviceType);
				case 226: return GetRegistrations226(serviceType);
				case 227: return GetRegistrations227(serviceType);
				case 228: return GetRegistrations228(serviceType);
				case 229: return GetRegistrations229(serviceType);
				case 230: return GetRegistrations230(serviceType);
				case 231: return GetRegistrations231(serviceType);
				case 232: return GetRegistrations232(serviceType);
				case 233: return GetRegistrations233(serviceType);
				case 234: return GetRegistrations234(serviceType);
				case 235: return GetRegistrations235(serviceType);
				case 236: return GetRegistrations236(serviceType);
				case 237: return GetRegistrations237(serviceType);
				case 238: return GetRegistrations238(serviceType);
				case 239: return GetRegistrations239(serviceType);
				case 240: return GetRegistrations240(serviceType);
				case 241: return GetRegistrations241(serviceType);
				case 242: return GetRegistrations242(serviceType);
				case 243: return GetRegistrations243(serviceType);
				case 244: return GetRegistrations244(serviceType);
				case 245: return GetRegistrations245(serviceType);
				case 246: return GetRegistrations246(serviceType);
				case 247: return GetRegistrations247(serviceType);
				case 248: return GetRegistrations248(serviceType);
				case 249: return GetRegistrations249(serviceType);
				case 250: return GetRegistrations250(serviceType);
				case 251: return GetRegistrations251(serviceType);
				case 252: return GetRegistrations252(serviceType);
				case 253: return GetRegistrations253(serviceType);
				case 254: return GetRegistrations254(serviceType);
				case 255: return GetRegistrations255(serviceType);
				case 256: return GetRegistrations256(serviceType);
				case 257: return GetRegistrations257(serviceType);
				case 258: return GetRegistrations258(serviceType);
				case 259: return GetRegistrations259(serviceType);
				case 260: return GetRegistrations260(serviceType);
				case 261: return GetRegistrations261(serviceType);
				case 262: return GetRegistrations262(serviceType);
				case 263: return GetRegistrations263(serviceType);
				case 264: return GetRegistrations264(serviceType);
				case 265: return GetRegistrations265(serviceType);
				case 266: return GetRegistrations266(serviceType);
				case 267: return GetRegistrations267(serviceType);
				case 268: return GetRegistrations268(serviceType);
				case 269: return GetRegistrations269(serviceType);
				case 270: return GetRegistrations270(serviceType);
				case 271: return GetRegistrations271(serviceType);
				case 272: return GetRegistrations272(serviceType);
				case 273: return GetRegistrations273(serviceType);
				case 274: return GetRegistrations274(serviceType);
				case 275: return GetRegistrations275(serviceType);
				case 276: return GetRegistrations276(serviceType);
				case 277: return GetRegistrations277(serviceType);
				case 278: return GetRegistrations278(serviceType);
				case 279: return GetRegistrations279(serviceType);
				case 280: return GetRegistrations280(serviceType);
				case 281: return GetRegistrations281(serviceType);
				case 282: return GetRegistrations282(serviceType);
				case 283: return GetRegistrations283(serviceType);
				case 284: return GetRegistrations284(serviceType);
				case 285: return GetRegistrations285(serviceType);
				case 286: return GetRegistrations286(serviceType);
				case 287: return GetRegistrations287(serviceType);
				case 288: return GetRegistrations288(serviceType);
				case 289: return GetRegistrations289(serviceType);
				case 290: return GetRegistrations290(serviceType);
				case 291: return GetRegistrations291(serviceType);
				case 292: return GetRegistrations292(serviceType);
				case 293: return GetRegistrations293(serviceType);
				case 294: return GetRegistrations294(serviceType);
				case 295: return GetRegistrations295(serviceType);
				case 296: return GetRegistrations296(serviceType);
				case 297: return GetRegistrations297(serviceType);
				case 298: return GetRegistrations298(serviceType);
				case 299: return GetRegistrations299(serviceType);
				case 300: return GetRegistrations300(serviceType);
				case 301: return GetRegistrations301(serviceType);
				case 302: return GetRegistrations302(serviceType);
				case 303: return GetRegistrations303(serviceType);
				case 304: return GetRegistrations304(serviceType);
				case 305: return GetRegistrations305(serviceType);
				case 306: return GetRegistrations306(serviceType);
				case 307: return GetRegistrations307(serviceType);
				case 308: return GetRegistrations308(serviceType);
				case 309: return GetRegistrations309(serviceType);
				case 310: return GetRegistrations310(serviceType);
				case 311: return GetRegistrations311(serviceType);
				case 312: return GetRegistrations312(serviceType);
				case 313: return GetRegistrations313(serviceType);
				case 314: return GetRegistrations314(serviceType);
				case 315: return GetRegistrations315(serviceType);
				case 316: return GetRegistrations316(serviceType);
				case 317: return GetRegistrations317(serviceType);
				case 318: return GetRegistrations318(serviceType);
				case 319: return GetRegistrations319(serviceType);
				case 320: return GetRegistrations320(serviceType);
				case 321: return GetRegistrations321(serviceType);
				case 322: return GetRegistrations322(serviceType);
				case 323: return GetRegistrations323(serviceType);
				case 324: return GetRegistrations324(serviceType);
				case 325: return GetRegistrations325(serviceType);
				case 326: return GetRegistrations326(serviceType);
				case 327: return GetRegistrations327(serviceType);
				case 328: return GetRegistrations328(serviceType);
				case 329: return GetRegistrations329(serviceType);
				case 330: return GetRegistrations330(serviceType);
				case 331: return GetRegistrations331(serviceType);
				case 332: return GetRegistrations332(serviceType);
				case 333: return GetRegistrations333(serviceType);
				case 334: return GetRegistrations334(serviceType);
				case 335: return GetRegistrations335(serviceType);
				case 336: return GetRegistrations336(serviceType);
				case 337: return GetRegistrations337(serviceType);
				case 338: return GetRegistrations338(serviceType);
				case 339: return GetRegistrations339(serviceType);
				case 340: return GetRegistrations340(serviceType);
				case 341: return GetRegistrations341(serviceType);
				case 342: return GetRegistrations342(serviceType);
				case 343: return GetRegistrations343(serviceType);
				case 344: return GetRegistrations344(serviceType);
				case 345: return GetRegistrations345(serviceType);
				case 346: return GetRegistrations346(serviceType);
				case 347: return GetRegistrations347(serviceType);
				case 348: return GetRegistrations348(serviceType);
				case 349: return GetRegistrations349(serviceType);
				case 350: return GetRegistrations350(serviceType);
				case 351: return GetRegistrations351(serviceType);
				case 352: return GetRegistrations352(serviceType);
				case 353: return GetRegistrations353(serviceType);
				case 354: return GetRegistrations354(serviceType);
				case 355: return GetRegistrations355(serviceType);
				case 356: return GetRegistrations356(serviceType);
				case 357: return GetRegistrations357(serviceType);
				case 358: return GetRegistrations358(serviceType);
				case 359: return GetRegistrations359(serviceType);
				case 360: return GetRegistrations360(serviceType);
				case 361: return GetRegistrations361(serviceType);
				case 362: return GetRegistrations362(serviceType);
				case 363: return GetRegistrations363(serviceType);
				case 364: return GetRegistrations364(serviceType);
				case 365: return GetRegistrations365(serviceType);
				case 366: return GetRegistrations366(serviceType);
				case 367: return GetRegistrations367(serviceType);
				case 369: return GetRegistrations369(serviceType);
				case 370: return GetRegistrations370(serviceType);
				case 371: return GetRegistrations371(serviceType);
				case 372: return GetRegistrations372(serviceType);
				case 373: return GetRegistrations373(serviceType);
				case 374: return GetRegistrations374(serviceType);
				case 375: return GetRegistrations375(serviceType);
				case 376: return GetRegistrations376(serviceType);
				case 377: return GetRegistrations377(serviceType);
				case 378: return GetRegistrations378(serviceType);
				case 379: return GetRegistrations379(serviceType);
				case 380: return GetRegistrations380(serviceType);
				case 381: return GetRegistrations381(serviceType);
				case 382: return GetRegistrations382(serviceType);
				case 383: return GetRegistrations383(serviceType);
				case 384: return GetRegistrations384(serviceType);
				case 385: return GetRegistrations385(serviceType);
				case 386: return GetRegistrations386(serviceType);
				case 387: return GetRegistrations387(serviceType);
				case 388: return GetRegistrations388(serviceType);
				case 389: return GetRegistrations389(serviceType);
				case 390: return GetRegistrations390(serviceType);
				case 391: return GetRegistrations391(serviceType);
				case 392: return GetRegistrations392(serviceType);
				case 393: return GetRegistrations393(serviceType);
				case 395: return GetRegistrations395(serviceType);
				case 396: return GetRegistrations396(serviceType);
				case 397: return GetRegistrations397(serviceType);
				case 398: return GetRegistrations398(serviceType);
				case 399: return GetRegistrations399(serviceType);
				case 400: return GetRegistrations400(serviceType);
				case 401: return GetRegistrations401(serviceType);
				case 402: return GetRegistrations402(serviceType);
				case 403: return GetRegistrations403(serviceType);
				case 404: return GetRegistrations404(serviceType);
				case 405: return GetRegistrations405(serviceType);
				case 406: return GetRegistrations406(serviceType);
				case 407: return GetRegistrations407(serviceType);
				case 408: return GetRegistrations408(serviceType);
				case 409: return GetRegistrations409(serviceType);
				case 410: return GetRegistrations410(serviceType);
				case 411: return GetRegistrations411(serviceType);
				case 412: return GetRegistrations412(serviceType);
				case 413: return GetRegistrations413(serviceType);
				case 414: return GetRegistrations414(serviceType);
				case 415: return GetRegistrations415(serviceType);
				case 416: return GetRegistrations416(serviceType);
				case 417: return GetRegistrations417(serviceType);
				case 418: return GetRegistrations418(serviceType);
				case 419: return GetRegistrations419(serviceType);
				case 420: return GetRegistrations420(serviceType);
				case 421: return GetRegistrations421(serviceType);
				case 422: return GetRegistrations422(serviceType);
				case 423: return GetRegistrations423(serviceType);
				case 424: return GetRegistrations424(serviceType);
				case 425: return GetRegistrations425(serviceType);
				case 426: return GetRegistrations426(serviceType);
				case 427: return GetRegistrations427(serviceType);
				case 428: return GetRegistrations428(serviceType);
				case 429: return GetRegistrations429(serviceType);
				case 430: return GetRegistrations430(serviceType);
				case 431: return GetRegistrations431(serviceType);
				case 432: return GetRegistrations432(serviceType);
				case 433: return GetRegistrations433(serviceType);
				case 434: return GetRegistrations434(serviceType);
				case 435: return GetRegistrations435(serviceType);
				case 436: return GetRegistrations436(serviceType);
				case 437: return GetRegistrations437(serviceType);
				case 438: return GetRegistrations438(serviceType);
				case 439: return GetRegistrations439(serviceType);
				case 440: return GetRegistrations440(serviceType);
				case 441: return GetRegistrations441(serviceType);
				case 442: return GetRegistrations442(serviceType);
				case 443: return GetRegistrations443(serviceType);
				case 444: return GetRegistrations444(serviceType);
				case 445: return GetRegistrations445(serviceType);
				case 446: return GetRegistrations446(serviceType);
				case 447: return GetRegistrations447(serviceType);
				case 448: return GetRegistrations448(serviceType);
				case 449: return GetRegistrations449(serviceType);
				case 450: return GetRegistrations450(serviceType);
				case 451: return GetRegistrations451(serviceType);
				case 452: return GetRegistrations452(serviceType);
				case 453: return GetRegistrations453(serviceType);
				case 454: return GetRegistrations454(serviceType);
				case 455: return GetRegistrations455(serviceType);
				case 456: return GetRegistrations456(serviceType);
				case 457: return GetRegistrations457(serviceType);
				case 458: return GetRegistrations458(serviceType);
				case 459: return GetRegistrations459(serviceType);
				case 460: return GetRegistrations460(serviceType);
				case 461: return GetRegistrations461(serviceType);
				case 462: return GetRegistrations462(serviceType);
				case 463: return GetRegistrations463(serviceType);
				case 464: return GetRegistrations464(serviceType);
				case 465: return GetRegistrations465(serviceType);
				case 466: return GetRegistrations466(serviceType);
				case 467: return GetRegistrations467(serviceType);
				case 468: return GetRegistrations468(serviceType);
				case 469: return GetRegistrations469(serviceType);
				case 470: return GetRegistrations470(serviceType);
				case 471: return GetRegistrations471(serviceType);
				case 472: return GetRegistrations472(serviceType);
				case 473: return GetRegistrations473(serviceType);
				case 474: return GetRegistrations474(serviceType);
				case 475: return GetRegistrations475(serviceType);
				case 476: return GetRegistrations476(serviceType);
				case 477: return GetRegistrations477(serviceType);
				case 478: return GetRegistrations478(serviceType);
				case 479: return GetRegistrations479(serviceType);
				case 480: return GetRegistrations480(serviceType);
				case 481: return GetRegistrations481(serviceType);
				case 482: return GetRegistrations482(serviceType);
				case 483: return GetRegistrations483(serviceType);
				case 484: return GetRegistrations484(serviceType);
				case 485: return GetRegistrations485(serviceType);
				case 486: return GetRegistrations486(serviceType);
				case 487: return GetRegistrations487(serviceType);
				case 488: return GetRegistrations488(serviceType);
				case 489: return GetRegistrations489(serviceType);
				case 490: return GetRegistrations490(serviceType);
				case 491: return GetRegistrations491(serviceType);
				case 492: return GetRegistrations492(serviceType);
				case 493: return GetRegistrations493(serviceType);
				case 494: return GetRegistrations494(serviceType);
				case 495: return GetRegistrations495(serviceType);
				case 496: return GetRegistrations496(serviceType);
				case 497: return GetRegistrations497(serviceType);
				case 498: return GetRegistrations498(serviceType);
				case 499: return GetRegistrations499(serviceType);
				default: return EmptyArray;
			}
		}

		private static SingleThreadComponentRegistration[] GetRegistrations0(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Trading.ITradeCommandFactory")
			{
				return CreateRegistrations(typeof(TradeCommandFactory), InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Trading.ITradeCommandFactory));
			}

			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.TickBars.ITickBarAggregatorFactory")
			{
				return CreateRegistrations(typeof(TickBarAggregatorFactory), InstanceKind.Singleton, Owned.No, typeof(Mobile.Infrastructure.Server.ChartSource.TickBars.ITickBarAggregatorFactory));
			}

			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Target.IBlotterTargetToolbarItemsProvider")
			{
				return CreateRegistrations(typeof(BlotterTargetToolbarToolbarItemsProvider), InstanceKind.InstancePerChildScope, Owned.Yes, typeof(Mobile.ViewModels.Apps.Blotter.Items.Target.IBlotterTargetToolbarItemsProvider));
			}

			return EmptyArray;
		}
		#endregion
	}
}
