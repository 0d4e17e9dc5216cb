/*
 * Gives named, read-only access to records 366 through 666 of the sheet's _rows array, with one
 * property per record, and a nested enumerator that walks the whole array in index order. Each
 * property is a fixed position in _rows with no lookup by id, so a name matches its record only
 * while the row order stays the same. Every access reads _rows again instead of keeping a copy, so
 * if the array is replaced, both the properties and a running enumerator see the new one.
 */
namespace DataTypes
{
	public partial class SheetCricketer : System.Collections.IEnumerable
	{
		/// <summary>
		/// Each property here has only a getter, and it returns _rows at one fixed index, 366 in
		/// this case. Nothing checks the length first, so if _rows has 366 or fewer elements this
		/// throws IndexOutOfRangeException. The same holds for every later property at its own
		/// index.
		/// </summary>
		public Cricketer MudassarBukhari {
			get {
				return _rows[366];
			}
		}

		/// <summary>
		/// Indices rise by one per property in declaration order. The property n places after
		/// MudassarBukhari reads _rows[366 + n]: this one is n = 1, giving 367, and
		/// TimmvanderGugten at n = 3 gives 369.
		/// </summary>
		public Cricketer PaulvanMeekeren {
			get {
				return _rows[367];
			}
		}

		public Cricketer AhsanMalik {
			get {
				return _rows[368];
			}
		}

		public Cricketer TimmvanderGugten {
			get {
				return _rows[369];
			}
		}

		public Cricketer VivianKingma {
			get {
				return _rows[370];
			}
		}

		public Cricketer RoelofvanderMerwe {
			get {
				return _rows[371];
			}
		}

		public Cricketer MaxODowd {
			get {
				return _rows[372];
			}
		}

		public Cricketer ThijsvanSchelven {
			get {
				return _rows[373];
			}
		}

		public Cricketer EricSzwarczynski {
			get {
				return _rows[374];
			}
		}

		public Cricketer MaheshChhetri {
			get {
				return _rows[375];
			}
		}

		public Cricketer AnilMandal {
			get {
				return _rows[376];
			}
		}

		public Cricketer GyanendraMalla {
			get {
				return _rows[377];
			}
		}

		public Cricketer ParasKhadka {
			get {
				return _rows[378];
			}
		}

		public Cricketer SharadVesawkar {
			get {
				return _rows[379];
			}
		}

		public Cricketer PradeepAiree {
			get {
				return _rows[380];
			}
		}

		public Cricketer PrithuBaskota {
			get {
				return _rows[381];
			}
		}

		public Cricketer SompalKami {
			get {
				return _rows[382];
			}
		}

		public Cricketer BasantaRegmi {
			get {
				return _rows[383];
			}
		}

		public Cricketer ShaktiGauchan {
			get {
				return _rows[384];
			}
		}

		public Cricketer AvinashKarn {
			get {
				return _rows[385];
			}
		}

		public Cricketer SiddhantLohani {
			get {
				return _rows[386];
			}
		}

		public Cricketer RajeshPulami {
			get {
				return _rows[387];
			}
		}

		public Cricketer KaranKC {
			get {
				return _rows[388];
			}
		}

		public Cricketer SubashKhakurel {
			get {
				return _rows[389];
			}
		}

		public Cricketer BinodBhandari {
			get {
				return _rows[390];
			}
		}

		public Cricketer AmritBhattarai {
			get {
				return _rows[391];
			}
		}

		public Cricketer SagarPun {
			get {
				return _rows[392];
			}
		}

		public Cricketer MichaelNeser {
			get {
				return _rows[393];
			}
		}

		public Cricketer BradHodge {
			get {
				return _rows[394];
			}
		}

		public Cricketer AlexRoss {
			get {
				return _rows[395];
			}
		}

		public Cricketer BenLaughlin {
			get {
				return _rows[396];
			}
		}

		public Cricketer CraigSimmons {
			get {
				return _rows[397];
			}
		}

		public Cricketer GaryPutland {
			get {
				return _rows[398];
			}
		}

		public Cricketer TimLudeman {
			get {
				return _rows[399];
			}
		}

		/// <summary>
		/// The 01 suffix is simply part of the identifier. This property reads its own slot, 400,
		/// and has no link to any other property, so code that wants this record must use the
		/// suffixed name exactly.
		/// </summary>
		public Cricketer TravisHead01 {
			get {
				return _rows[400];
			}
		}

		public Cricketer JonoDean {
			get {
				return _rows[401];
			}
		}

		public Cricketer JonHolland {
			get {
				return _rows[402];
			}
		}

		public Cricketer BillyStanlake {
			get {
				return _rows[403];
			}
		}

		public Cricketer HamishKingston {
			get {
				return _rows[404];
			}
		}

		public Cricketer JakeLehmann {
			get {
				return _rows[405];
			}
		}

		public Cricketer AlexKeath {
			get {
				return _rows[406];
			}
		}

		public Cricketer NickBuchanan {
			get {
				return _rows[407];
			}
		}

		public Cricketer JoeBurns {
			get {
				return _rows[408];
			}
		}

		public Cricketer AlexDoolan {
			get {
				return _rows[409];
			}
		}

		public Cricketer AndrewFekete {
			get {
				return _rows[410];
			}
		}

		public Cricketer LukeFeldman {
			get {
				return _rows[411];
			}
		}

		public Cricketer JasonFloros {
			get {
				return _rows[412];
			}
		}

		public Cricketer PeterForrest {
			get {
				return _rows[413];
			}
		}

		public Cricketer JamesHopes {
			get {
				return _rows[414];
			}
		}

		public Cricketer JoshLalor {
			get {
				return _rows[415];
			}
		}

		public Cricketer JamesPeirson {
			get {
				return _rows[416];
			}
		}

		public Cricketer NathanReardon {
			get {
				return _rows[417];
			}
		}

		public Cricketer MarkSteketee {
			get {
				return _rows[418];
			}
		}

		public Cricketer MitchellSwepson {
			get {
				return _rows[419];
			}
		}

		public Cricketer JackWildermuth {
			get {
				return _rows[420];
			}
		}

		public Cricketer BeauWebster {
			get {
				return _rows[421];
			}
		}

		public Cricketer MichaelHill {
			get {
				return _rows[422];
			}
		}

		public Cricketer DominicMichael {
			get {
				return _rows[423];
			}
		}

		public Cricketer JonathanWells {
			get {
				return _rows[424];
			}
		}

		/// <summary>
		/// The getter caches nothing. Reading it twice indexes _rows twice, so if the array or this
		/// slot changes between the reads, the two results can differ.
		/// </summary>
		public Cricketer DanChristian {
			get {
				return _rows[425];
			}
		}

		public Cricketer SimonMilenko {
			get {
				return _rows[426];
			}
		}

		public Cricketer TimPaine {
			get {
				return _rows[427];
			}
		}

		public Cricketer BenDunk {
			get {
				return _rows[428];
			}
		}

		public Cricketer ShaunTait {
			get {
				return _rows[429];
			}
		}

		public Cricketer JakeReed {
			get {
				return _rows[430];
			}
		}

		public Cricketer SamRainbird {
			get {
				return _rows[431];
			}
		}

		public Cricketer JoeMennie {
			get {
				return _rows[432];
			}
		}

		public Cricketer CameronBoyce {
			get {
				return _rows[433];
			}
		}

		public Cricketer CliveRose {
			get {
				return _rows[434];
			}
		}

		public Cricketer CameronBancroft {
			get {
				return _rows[435];
			}
		}

		public Cricketer MichaelKlinger {
			get {
				return _rows[436];
			}
		}

		public Cricketer MichaelCarberry {
			get {
				return _rows[437];
			}
		}

		public Cricketer MarcusHarris {
			get {
				return _rows[438];
			}
		}

		public Cricketer AshtonTurner {
			get {
				return _rows[439];
			}
		}

		public Cricketer SamWhiteman {
			get {
				return _rows[440];
			}
		}

		public Cricketer JasonBehrendorff {
			get {
				return _rows[441];
			}
		}

		public Cricketer SimonMackin {
			get {
				return _rows[442];
			}
		}

		public Cricketer AndrewTye {
			get {
				return _rows[443];
			}
		}

		public Cricketer JoelParis {
			get {
				return _rows[444];
			}
		}

		public Cricketer AshtonAgar {
			get {
				return _rows[445];
			}
		}

		/// <summary>
		/// A second property, DavidWilley01, reads slot 516. The two names differ only by the
		/// suffix, so using the wrong one returns a different record without any error.
		/// </summary>
		public Cricketer DavidWilley {
			get {
				return _rows[446];
			}
		}

		public Cricketer JamesMuirhead {
			get {
				return _rows[447];
			}
		}

		public Cricketer TomCooper {
			get {
				return _rows[448];
			}
		}

		public Cricketer CallumFerguson {
			get {
				return _rows[449];
			}
		}

		public Cricketer MatthewShort {
			get {
				return _rows[450];
			}
		}

		public Cricketer CameronWhite {
			get {
				return _rows[451];
			}
		}

		public Cricketer TomBeaton {
			get {
				return _rows[452];
			}
		}

		public Cricketer TrentLawford {
			get {
				return _rows[453];
			}
		}

		public Cricketer MatthewWade {
			get {
				return _rows[454];
			}
		}

		public Cricketer JamesPattinson {
			get {
				return _rows[455];
			}
		}

		public Cricketer NathanRimmington {
			get {
				return _rows[456];
			}
		}

		public Cricketer NicholasWinter {
			get {
				return _rows[457];
			}
		}

		public Cricketer ChrisTremain {
			get {
				return _rows[458];
			}
		}

		public Cricketer CameronGannon {
			get {
				return _rows[459];
			}
		}

		public Cricketer NathanHauritz {
			get {
				return _rows[460];
			}
		}

		public Cricketer GuyWalker {
			get {
				return _rows[461];
			}
		}

		public Cricketer TomODonnell {
			get {
				return _rows[462];
			}
		}

		public Cricketer JacksonColeman {
			get {
				return _rows[463];
			}
		}

		public Cricketer MatthewDoric {
			get {
				return _rows[464];
			}
		}

		public Cricketer GehanSeneviratne {
			get {
				return _rows[465];
			}
		}

		public Cricketer EjaazAlavi {
			get {
				return _rows[466];
			}
		}

		public Cricketer SamGrimwade {
			get {
				return _rows[467];
			}
		}

		/// <summary>
		/// The mapping is purely positional. Inserting or removing one record before an index in
		/// the row data moves every later property onto its neighbour's record. For example, an
		/// extra row ahead of 468 would make this property return the record that is now at 467.
		/// </summary>
		public Cricketer KevinPietersen {
			get {
				return _rows[468];
			}
		}

		public Cricketer DavidHussey {
			get {
				return _rows[469];
			}
		}

		public Cricketer LukeWright {
			get {
				return _rows[470];
			}
		}

		public Cricketer BenHilfenhaus {
			get {
				return _rows[471];
			}
		}

		public Cricketer AdamZampa {
			get {
				return _rows[472];
			}
		}

		public Cricketer RobQuiney {
			get {
				return _rows[473];
			}
		}

		public Cricketer JohnHastings {
			get {
				return _rows[474];
			}
		}

		public Cricketer EvanGulbis {
			get {
				return _rows[475];
			}
		}

		public Cricketer PeterHandscomb {
			get {
				return _rows[476];
			}
		}

		public Cricketer TomTriffitt {
			get {
				return _rows[477];
			}
		}

		public Cricketer SamHarper {
			get {
				return _rows[478];
			}
		}

		public Cricketer DanielWorrall {
			get {
				return _rows[479];
			}
		}

		public Cricketer ScottBoland {
			get {
				return _rows[480];
			}
		}

		public Cricketer MichaelBeer {
			get {
				return _rows[481];
			}
		}

		public Cricketer MichaelLumb {
			get {
				return _rows[482];
			}
		}

		public Cricketer EdCowan {
			get {
				return _rows[483];
			}
		}

		public Cricketer JordanSilk {
			get {
				return _rows[484];
			}
		}

		public Cricketer StephenOKeefe {
			get {
				return _rows[485];
			}
		}

		public Cricketer BenDwarshuis {
			get {
				return _rows[486];
			}
		}

		public Cricketer RyanCarters {
			get {
				return _rows[487];
			}
		}

		public Cricketer DougBollinger {
			get {
				return _rows[488];
			}
		}

		public Cricketer JacksonBird {
			get {
				return _rows[489];
			}
		}

		public Cricketer MickeyEdwards {
			get {
				return _rows[490];
			}
		}

		public Cricketer SoumilChhibber {
			get {
				return _rows[491];
			}
		}

		/// <summary>
		/// The property itself cannot be assigned. The slot it reads can still be overwritten
		/// through _rows, and this name then returns the new element.
		/// </summary>
		public Cricketer LiKaiMing {
			get {
				return _rows[492];
			}
		}

		public Cricketer UsmanKhawaja {
			get {
				return _rows[493];
			}
		}

		public Cricketer KurtisPatterson {
			get {
				return _rows[494];
			}
		}

		public Cricketer BenRohrer {
			get {
				return _rows[495];
			}
		}

		public Cricketer AhillenBeadle {
			get {
				return _rows[496];
			}
		}

		public Cricketer JakeDoran {
			get {
				return _rows[497];
			}
		}

		public Cricketer JacquesKallis {
			get {
				return _rows[498];
			}
		}

		public Cricketer AndrewMcDonald {
			get {
				return _rows[499];
			}
		}

		/// <summary>
		/// Index 500 falls exactly on the running sequence. Suffixed names neither skip slots nor
		/// share them, so the count from 366 stays unbroken.
		/// </summary>
		public Cricketer MashrafeMortaza01 {
			get {
				return _rows[500];
			}
		}

		public Cricketer ChrisHartley {
			get {
				return _rows[501];
			}
		}

		public Cricketer ClintMcKay {
			get {
				return _rows[502];
			}
		}

		public Cricketer AlisterMcDermott {
			get {
				return _rows[503];
			}
		}

		public Cricketer FawadAhmed01 {
			get {
				return _rows[504];
			}
		}

		public Cricketer JontePattison {
			get {
				return _rows[505];
			}
		}

		public Cricketer KarimSadiq {
			get {
				return _rows[506];
			}
		}

		public Cricketer NoorAliZadran {
			get {
				return _rows[507];
			}
		}

		public Cricketer MitchellSantner {
			get {
				return _rows[508];
			}
		}

		public Cricketer IshSodhi {
			get {
				return _rows[509];
			}
		}

		public Cricketer HenryNicholls {
			get {
				return _rows[510];
			}
		}

		public Cricketer JohnsonCharles {
			get {
				return _rows[511];
			}
		}

		public Cricketer AndreFletcher {
			get {
				return _rows[512];
			}
		}

		public Cricketer EvinLewis {
			get {
				return _rows[513];
			}
		}

		public Cricketer CarlosBrathwaite {
			get {
				return _rows[514];
			}
		}

		public Cricketer JasonRoy {
			get {
				return _rows[515];
			}
		}

		/// <summary>
		/// Reads slot 516, seventy places after DavidWilley at 446. Renaming either property must
		/// keep both indices as they are, or callers get the other record.
		/// </summary>
		public Cricketer DavidWilley01 {
			get {
				return _rows[516];
			}
		}

		public Cricketer LiamPlunkett {
			get {
				return _rows[517];
			}
		}

		public Cricketer ReeceTopley {
			get {
				return _rows[518];
			}
		}

		public Cricketer LiamDawson {
			get {
				return _rows[519];
			}
		}

		public Cricketer JamesVince {
			get {
				return _rows[520];
			}
		}

		public Cricketer SamBillings {
			get {
				return _rows[521];
			}
		}

		public Cricketer PawanNegi {
			get {
				return _rows[522];
			}
		}

		public Cricketer MilindaSiriwardana {
			get {
				return _rows[523];
			}
		}

		public Cricketer ShehanJayasuriya {
			get {
				return _rows[524];
			}
		}

		public Cricketer ChamaraKapugedera {
			get {
				return _rows[525];
			}
		}

		public Cricketer DasunShanaka {
			get {
				return _rows[526];
			}
		}

		public Cricketer NiroshanDickwella {
			get {
				return _rows[527];
			}
		}

		public Cricketer SharjeelKhan {
			get {
				return _rows[528];
			}
		}

		public Cricketer KhalidLatif {
			get {
				return _rows[529];
			}
		}

		public Cricketer ShoaibMalik {
			get {
				return _rows[530];
			}
		}

		public Cricketer ImadWasim {
			get {
				return _rows[531];
			}
		}

		public Cricketer MohammadAmir {
			get {
				return _rows[532];
			}
		}

		public Cricketer AnwarAli {
			get {
				return _rows[533];
			}
		}

		public Cricketer MohammadSami {
			get {
				return _rows[534];
			}
		}

		public Cricketer MohammadNawaz {
			get {
				return _rows[535];
			}
		}

		public Cricketer KagisoRabada {
			get {
				return _rows[536];
			}
		}

		public Cricketer MohammadMithun {
			get {
				return _rows[537];
			}
		}

		public Cricketer ShuvagataHom {
			get {
				return _rows[538];
			}
		}

		public Cricketer MustafizurRahman {
			get {
				return _rows[539];
			}
		}

		public Cricketer NurulHasan {
			get {
				return _rows[540];
			}
		}

		public Cricketer SaqlainSaib {
			get {
				return _rows[541];
			}
		}

		public Cricketer AbuHider {
			get {
				return _rows[542];
			}
		}

		public Cricketer MohammadShahzad {
			get {
				return _rows[543];
			}
		}

		public Cricketer ShafiqShafiqullah {
			get {
				return _rows[544];
			}
		}

		public Cricketer RashidKhan {
			get {
				return _rows[545];
			}
		}

		public Cricketer AmirHamza {
			get {
				return _rows[546];
			}
		}

		public Cricketer HamidHassan01 {
			get {
				return _rows[547];
			}
		}

		public Cricketer RajagopalSatish {
			get {
				return _rows[548];
			}
		}

		public Cricketer SheldonJackson {
			get {
				return _rows[549];
			}
		}

		public Cricketer MananSharma {
			get {
				return _rows[550];
			}
		}

		public Cricketer AnkitRajpoot {
			get {
				return _rows[551];
			}
		}

		public Cricketer MuruganAshwin {
			get {
				return _rows[552];
			}
		}

		public Cricketer DelissaKimmince {
			get {
				return _rows[553];
			}
		}

		public Cricketer JessicaJonassen {
			get {
				return _rows[554];
			}
		}

		public Cricketer BethMooney {
			get {
				return _rows[555];
			}
		}

		public Cricketer CourtneyHill {
			get {
				return _rows[556];
			}
		}

		public Cricketer HollyFerling {
			get {
				return _rows[557];
			}
		}

		public Cricketer JemmaBarsby {
			get {
				return _rows[558];
			}
		}

		public Cricketer DeandraDottin {
			get {
				return _rows[559];
			}
		}

		public Cricketer SmritiMandhana {
			get {
				return _rows[560];
			}
		}

		public Cricketer KaraSutherland {
			get {
				return _rows[561];
			}
		}

		public Cricketer LauraHarris {
			get {
				return _rows[562];
			}
		}

		public Cricketer SammyJoJohnson {
			get {
				return _rows[563];
			}
		}

		public Cricketer KirbyShort {
			get {
				return _rows[564];
			}
		}

		public Cricketer HaideeBirkett {
			get {
				return _rows[565];
			}
		}

		public Cricketer GeorgiaPrestwidge {
			get {
				return _rows[566];
			}
		}

		public Cricketer TessCooper {
			get {
				return _rows[567];
			}
		}

		public Cricketer TeganMcPharlin {
			get {
				return _rows[568];
			}
		}

		public Cricketer CharlotteEdwards {
			get {
				return _rows[569];
			}
		}

		public Cricketer MeganSchutt {
			get {
				return _rows[570];
			}
		}

		public Cricketer SarahCoyte {
			get {
				return _rows[571];
			}
		}

		public Cricketer ShelleyNitschke {
			get {
				return _rows[572];
			}
		}

		public Cricketer SophieDevine {
			get {
				return _rows[573];
			}
		}

		public Cricketer BridgetPatterson {
			get {
				return _rows[574];
			}
		}

		public Cricketer SamanthaBetts {
			get {
				return _rows[575];
			}
		}

		public Cricketer TammyBeaumont {
			get {
				return _rows[576];
			}
		}

		public Cricketer SarahElliott {
			get {
				return _rows[577];
			}
		}

		public Cricketer TahliaMcGrath {
			get {
				return _rows[578];
			}
		}

		public Cricketer AlexPrice {
			get {
				return _rows[579];
			}
		}

		public Cricketer AmandaWellington {
			get {
				return _rows[580];
			}
		}

		public Cricketer KatelynPope {
			get {
				return _rows[581];
			}
		}

		public Cricketer HeatherKnight {
			get {
				return _rows[582];
			}
		}

		public Cricketer ErinBurns {
			get {
				return _rows[583];
			}
		}

		public Cricketer AmySatterthwaite {
			get {
				return _rows[584];
			}
		}

		public Cricketer KatelynFryett {
			get {
				return _rows[585];
			}
		}

		public Cricketer EmmaThompson {
			get {
				return _rows[586];
			}
		}

		public Cricketer BrookeHepburn {
			get {
				return _rows[587];
			}
		}

		public Cricketer CorinneHall {
			get {
				return _rows[588];
			}
		}

		public Cricketer JulieHunter {
			get {
				return _rows[589];
			}
		}

		public Cricketer SashaMoloney {
			get {
				return _rows[590];
			}
		}

		public Cricketer VeronicaPyke {
			get {
				return _rows[591];
			}
		}

		public Cricketer MegPhillips {
			get {
				return _rows[592];
			}
		}

		public Cricketer CelesteRaack {
			get {
				return _rows[593];
			}
		}

		public Cricketer HayleyMatthews {
			get {
				return _rows[594];
			}
		}

		public Cricketer GeorgiaRedmayne {
			get {
				return _rows[595];
			}
		}

		public Cricketer RachelPriest {
			get {
				return _rows[596];
			}
		}

		public Cricketer KrisBritt {
			get {
				return _rows[597];
			}
		}

		public Cricketer KirstyLamb {
			get {
				return _rows[598];
			}
		}

		public Cricketer GraceHarris {
			get {
				return _rows[599];
			}
		}

		public Cricketer SophieMolineux {
			get {
				return _rows[600];
			}
		}

		public Cricketer GeorgiaWareham {
			get {
				return _rows[601];
			}
		}

		public Cricketer MaitlanBrown {
			get {
				return _rows[602];
			}
		}

		public Cricketer DanielleWyatt {
			get {
				return _rows[603];
			}
		}

		public Cricketer NicoleGoodwin {
			get {
				return _rows[604];
			}
		}

		public Cricketer MollyStrano {
			get {
				return _rows[605];
			}
		}

		public Cricketer NataliePlane {
			get {
				return _rows[606];
			}
		}

		public Cricketer LeaTahuhu {
			get {
				return _rows[607];
			}
		}

		/// <summary>
		/// As a check on the running count, n from MudassarBukhari is 242 here, and 366 + 242 =
		/// 608.
		/// </summary>
		public Cricketer MegLanning {
			get {
				return _rows[608];
			}
		}

		public Cricketer DanelleHazell {
			get {
				return _rows[609];
			}
		}

		public Cricketer LilyBardsley {
			get {
				return _rows[610];
			}
		}

		public Cricketer JessCameron {
			get {
				return _rows[611];
			}
		}

		public Cricketer HayleyJensen {
			get {
				return _rows[612];
			}
		}

		public Cricketer EmmaInglis {
			get {
				return _rows[613];
			}
		}

		public Cricketer EmmaKearney {
			get {
				return _rows[614];
			}
		}

		public Cricketer AnnaLanning {
			get {
				return _rows[615];
			}
		}

		public Cricketer AlanaKing {
			get {
				return _rows[616];
			}
		}

		public Cricketer KatieMack {
			get {
				return _rows[617];
			}
		}

		public Cricketer NatalieSciver {
			get {
				return _rows[618];
			}
		}

		public Cricketer MornaNielsen {
			get {
				return _rows[619];
			}
		}

		public Cricketer GemmaTriscari {
			get {
				return _rows[620];
			}
		}

		public Cricketer SuzieBates {
			get {
				return _rows[621];
			}
		}

		public Cricketer MeganBanting {
			get {
				return _rows[622];
			}
		}

		public Cricketer NicoleBolton {
			get {
				return _rows[623];
			}
		}

		public Cricketer EmmaBiss {
			get {
				return _rows[624];
			}
		}

		public Cricketer KatherineBrunt {
			get {
				return _rows[625];
			}
		}

		public Cricketer PiepaCleary {
			get {
				return _rows[626];
			}
		}

		public Cricketer MathildaCarmichael {
			get {
				return _rows[627];
			}
		}

		public Cricketer LaurenEbsary {
			get {
				return _rows[628];
			}
		}

		public Cricketer RebeccaGrundy {
			get {
				return _rows[629];
			}
		}

		public Cricketer HeatherGraham {
			get {
				return _rows[630];
			}
		}

		public Cricketer KatieJaneHartshorn {
			get {
				return _rows[631];
			}
		}

		public Cricketer ChloePiparo {
			get {
				return _rows[632];
			}
		}

		public Cricketer EmmaKing {
			get {
				return _rows[633];
			}
		}

		public Cricketer EmilySmith {
			get {
				return _rows[634];
			}
		}

		public Cricketer AnyaShrubsole {
			get {
				return _rows[635];
			}
		}

		public Cricketer ElyseVillani {
			get {
				return _rows[636];
			}
		}

		public Cricketer EllysePerry {
			get {
				return _rows[637];
			}
		}

		public Cricketer AshleighGardner {
			get {
				return _rows[638];
			}
		}

		public Cricketer SarahAley {
			get {
				return _rows[639];
			}
		}

		public Cricketer AlyssaHealy {
			get {
				return _rows[640];
			}
		}

		public Cricketer HayleeHoffmeister {
			get {
				return _rows[641];
			}
		}

		public Cricketer JodieHicks {
			get {
				return _rows[642];
			}
		}

		public Cricketer MarizanneKapp {
			get {
				return _rows[643];
			}
		}

		public Cricketer EmilyLeys {
			get {
				return _rows[644];
			}
		}

		public Cricketer CarlyLeeson {
			get {
				return _rows[645];
			}
		}

		public Cricketer SaraMcGlashan {
			get {
				return _rows[646];
			}
		}

		public Cricketer LaurenSmith {
			get {
				return _rows[647];
			}
		}

		public Cricketer AngelaReakes {
			get {
				return _rows[648];
			}
		}

		public Cricketer LisaSthalekar {
			get {
				return _rows[649];
			}
		}

		public Cricketer HayleePartridge {
			get {
				return _rows[650];
			}
		}

		public Cricketer DanevanNiekerk {
			get {
				return _rows[651];
			}
		}

		public Cricketer RhiannonDick {
			get {
				return _rows[652];
			}
		}

		public Cricketer AlexBlackwell {
			get {
				return _rows[653];
			}
		}

		public Cricketer ReneFarrell {
			get {
				return _rows[654];
			}
		}

		public Cricketer MikaylaHinkley {
			get {
				return _rows[655];
			}
		}

		public Cricketer StefanieDaffara {
			get {
				return _rows[656];
			}
		}

		public Cricketer NaomiStalenberg {
			get {
				return _rows[657];
			}
		}

		public Cricketer ErinOsborne {
			get {
				return _rows[658];
			}
		}

		public Cricketer LaurenCheatle {
			get {
				return _rows[659];
			}
		}

		public Cricketer RachaelHaynes {
			get {
				return _rows[660];
			}
		}

		public Cricketer NicolaCarey {
			get {
				return _rows[661];
			}
		}

		public Cricketer BelindaVakarewa {
			get {
				return _rows[662];
			}
		}

		public Cricketer StafanieTaylor {
			get {
				return _rows[663];
			}
		}

		public Cricketer MaisyGibson {
			get {
				return _rows[664];
			}
		}

		public Cricketer ClaireKoski {
			get {
				return _rows[665];
			}
		}

		/// <summary>
		/// This is the last named property, at 666, so 301 properties cover slots 366 to 666 with
		/// no gaps or repeats. For all of them to work, _rows needs at least 667 elements. If it
		/// holds more, the slots past 666 have no name here and can be reached only by position or
		/// by enumeration.
		/// </summary>
		public Cricketer HarmanpreetKaur {
			get {
				return _rows[666];
			}
		}

		/// <summary>
		/// Walks the _rows array of the sheet it was built for, from index 0 upward, one element
		/// per MoveNext. It keeps only a reference to the sheet and a position, so several
		/// enumerators over the same sheet move independently.
		/// </summary>
		private class SheetEnumerator : System.Collections.IEnumerator
		{
			/// <summary>
			/// Holds the sheet rather than its array. Each MoveNext and Current reads t._rows
			/// again, so if the array is replaced during a walk, later steps use the new array's
			/// length and contents at the current idx.
			/// </summary>
			private SheetCricketer t;
			
			/// <summary>
			/// Starts at -1 so that the first MoveNext lands on 0. Reading Current before any
			/// MoveNext evaluates _rows[-1] and throws IndexOutOfRangeException.
			/// </summary>
			private int idx = -1;

			/// <summary>
			/// A null argument is accepted here, but the first MoveNext then throws
			/// NullReferenceException when it reads t._rows.
			/// </summary>
			public SheetEnumerator(SheetCricketer t) 
			{
				this.t = t;
			}

			public bool MoveNext() 
			{
				// Advances only while a next element exists. For a 3-element array, idx goes -1→0,
				// 0→1 and 1→2 with true each time; at idx 2 the test 2 < 2 fails and false is
				// returned. For an empty array, -1 < -1 fails at once, so a foreach runs zero
				// times.
				if (idx < t._rows.Length - 1)
				{
					idx++;
					return true;
				}
				// idx stays on the last index instead of moving past it. After the walk ends,
				// Current therefore still returns the final element rather than throwing. For an
				// empty array idx stays -1, so Current throws.
				return false;
			}

			public void Reset() 
			{
				// Returns the position to before the first element, so the next MoveNext starts
				// from 0 again. Nothing is re-read from the sheet at this point.
				idx = -1;
			}
			
			/// <summary>
			/// Indexes the array as it is at the moment of the call, not a value saved by MoveNext.
			/// The element comes back typed as object, so callers must cast it to Cricketer.
			/// </summary>
			public object Current {get {return t._rows[idx];}}
		}
	}
}
