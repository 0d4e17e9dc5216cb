/*
 * Gives read access to a sheet of Cricketer records held in the array _rows, which every member in
 * this part of the class only reads and never replaces or resizes. Callers can walk the rows with
 * foreach through a SheetEnumerator built over this sheet, read one row by position or by its id
 * string, test whether an id exists, take the array itself, or pick a random row. The long run of
 * named properties maps fixed positions 0 through 365 onto names, so those names stay correct only
 * while _rows keeps that order and holds at least 366 rows. Lookups by id scan the rows one by
 * one, so each call costs up to one pass over the sheet.
 */
using UnityEngine;
using System.Collections;
using System;

namespace DataTypes
{
    public partial class SheetCricketer : IEnumerable
    {

        /// <summary>
        /// Makes the sheet usable in foreach by handing the work to SheetEnumerator, which is given
        /// this sheet itself rather than a copy of the rows. The interface is the non-generic
        /// IEnumerable, so items arrive as object; a foreach written with a Cricketer loop variable
        /// casts each item on every step.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Each call builds a new SheetEnumerator, so each foreach loop over the sheet gets its
            // own enumerator object.
            return new SheetEnumerator(this);
        }

        #region Fields
        /// <summary>
        /// Gets the length to total count of records
        /// </summary>
        public int Length { get { return _rows.Length; } }

        /// <summary>
        /// Gets the records at the specific index
        /// </summary>
        public Cricketer this[int index] { get { return _rows[index]; } }

        /// <summary>
        /// Gets the record which has matches the key as a id
        /// </summary>
        public Cricketer this[string id]
        {
            // Scans from row 0 upward and returns the first row whose id equals the key under
            // string ==, which compares by value, ordinally and case-sensitively. With stored ids
            // "a", "b", "a", the key "a" returns row 0, and the later duplicate can never be
            // reached by id. A key that matches nothing gives null rather than an exception,
            // unlike the int indexer, so callers must check for null. Nothing is cached, so the
            // cost grows with Length on every call.
            get
            {
                for (var i = 0; i < _rows.Length; i++)
                {
                    // A null key matches a row whose id is also null, because == treats two null
                    // strings as equal.
                    if (_rows[i].id == id)
                        return _rows[i];
                }
                // Reached only after every row has been checked, and at once when the sheet is
                // empty.
                return null;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Uses the same first-match scan and comparison as the string indexer. For a sheet whose
        /// rows are all non-null, it returns true exactly when that indexer would return a row. It
        /// stops at the first match, so duplicate ids don't change the answer.
        /// </summary>
        public bool ContainsKey(string key)
        {
            for (var i = 0; i < _rows.Length; i++)
            {
                if (_rows[i].id == key)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns _rows itself, not a copy. Writing an element of the returned array replaces that
        /// row for the indexers, the named properties and Random alike, and the array's length
        /// always equals Length.
        /// </summary>
        public Cricketer[] ToArray()
        {
            return _rows;
        }

        /// <summary>
        /// Qualified as UnityEngine.Random because, inside this method, the bare name would refer
        /// to the method itself, and the System namespace imported above also has a Random type.
        /// The int overload of Range excludes its upper bound, so with 366 rows it yields 0 to 365
        /// and every row is equally likely. On an empty sheet Range(0, 0) gives 0 and the access
        /// throws. It draws on Unity's shared random state, so seeding that state elsewhere makes
        /// the picks repeatable.
        /// </summary>
        public Cricketer Random()
        {
            return _rows[UnityEngine.Random.Range(0, _rows.Length)];
        }

        #endregion

        #region Records
        /// <summary>
        /// Each named property returns the row at a hard-coded position and never checks that row's
        /// id, so a name is only as right as the order of _rows. If rows are inserted, removed or
        /// reordered, these getters silently return a different record, while this[string id] still
        /// finds rows by id. MahendraSinghDhoni reads position 0, the first row, and the positions
        /// rise by one per property with no gaps or repeats.
        /// </summary>
        public Cricketer MahendraSinghDhoni { get { return _rows[0]; } }

        public Cricketer ViratKohli { get { return _rows[1]; } }

        public Cricketer RavichandranAshwin { get { return _rows[2]; } }

        public Cricketer StuartBinny { get { return _rows[3]; } }

        public Cricketer ShikharDhawan { get { return _rows[4]; } }

        public Cricketer RavindraJadeja { get { return _rows[5]; } }

        public Cricketer BhuvneshwarKumar { get { return _rows[6]; } }

        public Cricketer AxarPatel { get { return _rows[7]; } }

        public Cricketer AjinkyaRahane { get { return _rows[8]; } }

        public Cricketer SureshRaina { get { return _rows[9]; } }

        public Cricketer AmbatiRayudu { get { return _rows[10]; } }

        public Cricketer MohammedShami { get { return _rows[11]; } }

        public Cricketer MohitSharma { get { return _rows[12]; } }

        public Cricketer RohitSharma { get { return _rows[13]; } }

        public Cricketer UmeshYadav { get { return _rows[14]; } }

        /// <summary>
        /// The positions simply continue the count: MichaelClarke reads row 15, so the sixteenth
        /// row of the data must be this record for the name to hold.
        /// </summary>
        public Cricketer MichaelClarke { get { return _rows[15]; } }

        public Cricketer GeorgeBailey { get { return _rows[16]; } }

        public Cricketer PatCummins { get { return _rows[17]; } }

        public Cricketer XavierDoherty { get { return _rows[18]; } }

        public Cricketer JamesFaulkner { get { return _rows[19]; } }

        public Cricketer AaronFinch { get { return _rows[20]; } }

        public Cricketer BradHaddin { get { return _rows[21]; } }

        public Cricketer JoshHazlewood { get { return _rows[22]; } }

        public Cricketer MitchellJohnson { get { return _rows[23]; } }

        public Cricketer MitchMarsh { get { return _rows[24]; } }

        public Cricketer GlennMaxwell { get { return _rows[25]; } }

        public Cricketer SteveSmith { get { return _rows[26]; } }

        public Cricketer MitchellStarc { get { return _rows[27]; } }

        public Cricketer DavidWarner { get { return _rows[28]; } }

        public Cricketer ShaneWatson { get { return _rows[29]; } }

        public Cricketer ABdeVilliers { get { return _rows[30]; } }

        public Cricketer HashimAmla { get { return _rows[31]; } }

        public Cricketer KyleAbbott { get { return _rows[32]; } }

        public Cricketer FarhaanBehardien { get { return _rows[33]; } }

        public Cricketer QuintondeKock { get { return _rows[34]; } }

        public Cricketer FafduPlessis { get { return _rows[35]; } }

        public Cricketer JPDuminy { get { return _rows[36]; } }

        public Cricketer DavidMiller { get { return _rows[37]; } }

        public Cricketer MorneMorkel { get { return _rows[38]; } }

        public Cricketer WayneParnell { get { return _rows[39]; } }

        public Cricketer AaronPhangiso { get { return _rows[40]; } }

        public Cricketer VernonPhilander { get { return _rows[41]; } }

        public Cricketer RileeRossouw { get { return _rows[42]; } }

        public Cricketer DaleSteyn { get { return _rows[43]; } }

        public Cricketer ImranTahir { get { return _rows[44]; } }

        public Cricketer EoinMorgan { get { return _rows[45]; } }

        public Cricketer MoeenAli { get { return _rows[46]; } }

        public Cricketer JamesAnderson { get { return _rows[47]; } }

        public Cricketer GaryBallance { get { return _rows[48]; } }

        public Cricketer IanBell { get { return _rows[49]; } }

        public Cricketer RaviBopara { get { return _rows[50]; } }

        public Cricketer StuartBroad { get { return _rows[51]; } }

        public Cricketer JosButtler { get { return _rows[52]; } }

        public Cricketer StevenFinn { get { return _rows[53]; } }

        public Cricketer AlexHales { get { return _rows[54]; } }

        public Cricketer ChrisJordan { get { return _rows[55]; } }

        public Cricketer JoeRoot { get { return _rows[56]; } }

        public Cricketer JamesTaylor { get { return _rows[57]; } }

        public Cricketer JamesTredwell { get { return _rows[58]; } }

        public Cricketer ChrisWoakes { get { return _rows[59]; } }

        public Cricketer JasonHolder { get { return _rows[60]; } }

        public Cricketer SuliemanBenn { get { return _rows[61]; } }

        public Cricketer DarrenBravo { get { return _rows[62]; } }

        public Cricketer JonathanCarter { get { return _rows[63]; } }

        public Cricketer SheldonCottrell { get { return _rows[64]; } }

        public Cricketer ChrisGayle { get { return _rows[65]; } }

        public Cricketer SunilNarine { get { return _rows[66]; } }

        public Cricketer DeneshRamdin { get { return _rows[67]; } }

        public Cricketer KemarRoach { get { return _rows[68]; } }

        public Cricketer AndreRussell { get { return _rows[69]; } }

        public Cricketer DarrenSammy { get { return _rows[70]; } }

        public Cricketer MarlonSamuels { get { return _rows[71]; } }

        public Cricketer LendlSimmons { get { return _rows[72]; } }

        public Cricketer DwayneSmith { get { return _rows[73]; } }

        public Cricketer JeromeTaylor { get { return _rows[74]; } }

        public Cricketer BrendonMcCullum { get { return _rows[75]; } }

        public Cricketer KaneWilliamson { get { return _rows[76]; } }

        public Cricketer CoreyAnderson { get { return _rows[77]; } }

        public Cricketer TrentBoult { get { return _rows[78]; } }

        public Cricketer GrantElliott { get { return _rows[79]; } }

        public Cricketer MartinGuptill { get { return _rows[80]; } }

        public Cricketer TomLatham { get { return _rows[81]; } }

        public Cricketer MitchellMcClenaghan { get { return _rows[82]; } }

        public Cricketer NathanMcCullum { get { return _rows[83]; } }

        public Cricketer KyleMills { get { return _rows[84]; } }

        public Cricketer AdamMilne { get { return _rows[85]; } }

        public Cricketer LukeRonchi { get { return _rows[86]; } }

        public Cricketer TimSouthee { get { return _rows[87]; } }

        public Cricketer RossTaylor { get { return _rows[88]; } }

        public Cricketer DanielVettori { get { return _rows[89]; } }

        public Cricketer AngeloMathews { get { return _rows[90]; } }

        public Cricketer LahiruThirimanne { get { return _rows[91]; } }

        public Cricketer DineshChandimal { get { return _rows[92]; } }

        public Cricketer TillakaratneDilshan { get { return _rows[93]; } }

        public Cricketer RanganaHerath { get { return _rows[94]; } }

        public Cricketer MahelaJayawardene { get { return _rows[95]; } }

        public Cricketer DimuthKarunaratne { get { return _rows[96]; } }

        public Cricketer NuwanKulasekara { get { return _rows[97]; } }

        public Cricketer SurangaLakmal { get { return _rows[98]; } }

        public Cricketer LasithMalinga { get { return _rows[99]; } }

        /// <summary>
        /// An index past the end throws IndexOutOfRangeException instead of returning null. For
        /// example, a sheet with only 100 rows lets MahendraSinghDhoni through LasithMalinga (rows
        /// 0 to 99) work, while every property from JeevanMendis (row 100) onward throws.
        /// </summary>
        public Cricketer JeevanMendis { get { return _rows[100]; } }

        public Cricketer ThisaraPerera { get { return _rows[101]; } }

        public Cricketer DushmanthaChameera { get { return _rows[102]; } }

        public Cricketer KumarSangakkara { get { return _rows[103]; } }

        public Cricketer SachithraSenanayake { get { return _rows[104]; } }

        public Cricketer MisbahulHaq { get { return _rows[105]; } }

        public Cricketer ShahidAfridi { get { return _rows[106]; } }

        public Cricketer EhsanAdil { get { return _rows[107]; } }

        public Cricketer SarfrazAhmed { get { return _rows[108]; } }

        public Cricketer UmarAkmal { get { return _rows[109]; } }

        public Cricketer MohammadHafeez { get { return _rows[110]; } }

        public Cricketer MohammadIrfan { get { return _rows[111]; } }

        public Cricketer RahatAli { get { return _rows[112]; } }

        public Cricketer SohailKhan { get { return _rows[113]; } }

        public Cricketer YounisKhan { get { return _rows[114]; } }

        public Cricketer SohaibMasqood { get { return _rows[115]; } }

        public Cricketer WahabRiaz { get { return _rows[116]; } }

        public Cricketer YasirShah { get { return _rows[117]; } }

        public Cricketer AhmedShehzad { get { return _rows[118]; } }

        public Cricketer HarisSohail { get { return _rows[119]; } }

        public Cricketer MashrafeMortaza { get { return _rows[120]; } }

        public Cricketer ShakibAlHasan { get { return _rows[121]; } }

        public Cricketer TaskinAhmed { get { return _rows[122]; } }

        public Cricketer AnamulHaque { get { return _rows[123]; } }

        public Cricketer MominulHaque { get { return _rows[124]; } }

        public Cricketer AlAminHossain { get { return _rows[125]; } }

        public Cricketer NasirHossain { get { return _rows[126]; } }

        public Cricketer RubelHossain { get { return _rows[127]; } }

        public Cricketer TamimIqbal { get { return _rows[128]; } }

        public Cricketer TaijulIslam { get { return _rows[129]; } }

        public Cricketer MohammadMahmudallah { get { return _rows[130]; } }

        public Cricketer MushfiqurRahim { get { return _rows[131]; } }

        public Cricketer SabbirRahman { get { return _rows[132]; } }

        public Cricketer SoumyaSarkar { get { return _rows[133]; } }

        public Cricketer ArafatSunny { get { return _rows[134]; } }

        public Cricketer EltonChigumbura { get { return _rows[135]; } }

        public Cricketer RegisChakabva { get { return _rows[136]; } }

        public Cricketer TendaiChatara { get { return _rows[137]; } }

        public Cricketer ChamuChibhabha { get { return _rows[138]; } }

        public Cricketer CraigErvine { get { return _rows[139]; } }

        public Cricketer TafadzwaKamungozi { get { return _rows[140]; } }

        public Cricketer HamiltonMasakadza { get { return _rows[141]; } }

        public Cricketer StuartMatsikenyeri { get { return _rows[142]; } }

        public Cricketer SolomonMire { get { return _rows[143]; } }

        public Cricketer TawandaMupariwa { get { return _rows[144]; } }

        public Cricketer TinashePayangara { get { return _rows[145]; } }

        public Cricketer SikandarRaza { get { return _rows[146]; } }

        public Cricketer BrendonTaylor { get { return _rows[147]; } }

        public Cricketer ProsperUtseya { get { return _rows[148]; } }

        public Cricketer SeanWilliams { get { return _rows[149]; } }

        public Cricketer NikitaMiller { get { return _rows[150]; } }

        /// <summary>
        /// RahatAli01 reads row 151, a different position from RahatAli at row 112. The suffix only
        /// keeps the two property names distinct; which of these rows this[string id] returns
        /// depends on the ids stored in the data, not on these names.
        /// </summary>
        public Cricketer RahatAli01 { get { return _rows[151]; } }

        public Cricketer IshantSharma { get { return _rows[152]; } }

        public Cricketer WilliamPorterfield { get { return _rows[153]; } }

        public Cricketer AndrewBalbirnie { get { return _rows[154]; } }

        public Cricketer PeterChase { get { return _rows[155]; } }

        public Cricketer AlexCusack { get { return _rows[156]; } }

        public Cricketer GeorgeDockrell { get { return _rows[157]; } }

        public Cricketer EdJoyce { get { return _rows[158]; } }

        public Cricketer AndrewMcBrine { get { return _rows[159]; } }

        public Cricketer JohnMooney { get { return _rows[160]; } }

        public Cricketer KevinOBrien { get { return _rows[161]; } }

        public Cricketer NiallOBrien { get { return _rows[162]; } }

        public Cricketer MaxSorensen { get { return _rows[163]; } }

        public Cricketer PaulStirling { get { return _rows[164]; } }

        public Cricketer StuartThompson { get { return _rows[165]; } }

        public Cricketer GaryWilson { get { return _rows[166]; } }

        /// <summary>
        /// Every getter reads _rows at the moment it is called, so an element replaced through the
        /// array from ToArray shows up here straight away.
        /// </summary>
        public Cricketer CraigYoung { get { return _rows[167]; } }

        public Cricketer PrestonMommsen { get { return _rows[168]; } }

        public Cricketer KyleCoetzer { get { return _rows[169]; } }

        public Cricketer RichieBerrington { get { return _rows[170]; } }

        public Cricketer FreddieColeman { get { return _rows[171]; } }

        public Cricketer MatthewCross { get { return _rows[172]; } }

        public Cricketer JoshDavey { get { return _rows[173]; } }

        public Cricketer AlasdairEvans { get { return _rows[174]; } }

        public Cricketer HamishGardiner { get { return _rows[175]; } }

        public Cricketer MajidHaq { get { return _rows[176]; } }

        public Cricketer MichaelLeask { get { return _rows[177]; } }

        public Cricketer MatthewMachan { get { return _rows[178]; } }

        public Cricketer CalumMacLeod { get { return _rows[179]; } }

        public Cricketer SafyaanSharif { get { return _rows[180]; } }

        public Cricketer RobertTaylor { get { return _rows[181]; } }

        public Cricketer IainWardlaw { get { return _rows[182]; } }

        public Cricketer MohammadTauqir { get { return _rows[183]; } }

        public Cricketer KurramKhan { get { return _rows[184]; } }

        public Cricketer FahadAlHashmi { get { return _rows[185]; } }

        public Cricketer AmjadAli { get { return _rows[186]; } }

        public Cricketer ShaimanAnwar { get { return _rows[187]; } }

        public Cricketer NasirAziz { get { return _rows[188]; } }

        public Cricketer AndriBerenger { get { return _rows[189]; } }

        public Cricketer KrishnaChandran { get { return _rows[190]; } }

        public Cricketer ManjulaGuruge { get { return _rows[191]; } }

        public Cricketer SaqlainHaider { get { return _rows[192]; } }

        public Cricketer AmjadJaved { get { return _rows[193]; } }

        public Cricketer RohanMustafa { get { return _rows[194]; } }

        public Cricketer MohammadNaveed { get { return _rows[195]; } }

        public Cricketer SwapnilPatil { get { return _rows[196]; } }

        public Cricketer KamranShahzad { get { return _rows[197]; } }

        public Cricketer MohammadNabi { get { return _rows[198]; } }

        public Cricketer JavedAhmadi { get { return _rows[199]; } }

        public Cricketer AftabAlam { get { return _rows[200]; } }

        public Cricketer MirwaisAshraf { get { return _rows[201]; } }

        public Cricketer UsmanGhani { get { return _rows[202]; } }

        public Cricketer HamidHassan { get { return _rows[203]; } }

        public Cricketer NasirJamal { get { return _rows[204]; } }

        public Cricketer NawrozMangal { get { return _rows[205]; } }

        public Cricketer GulbadinNaib { get { return _rows[206]; } }

        public Cricketer SamiullahShenwari { get { return _rows[207]; } }

        public Cricketer AsgharStanikzai { get { return _rows[208]; } }

        public Cricketer NajibullahZadran { get { return _rows[209]; } }

        public Cricketer ShapoorZadran { get { return _rows[210]; } }

        public Cricketer DawlatZadran { get { return _rows[211]; } }

        public Cricketer AfsarZazai { get { return _rows[212]; } }

        public Cricketer AshishNehra { get { return _rows[213]; } }

        public Cricketer MichaelHussey { get { return _rows[214]; } }

        public Cricketer DwayneBravo { get { return _rows[215]; } }

        public Cricketer IrfanPathan { get { return _rows[216]; } }

        /// <summary>
        /// Renaming one of these properties changes only the name callers use. Changing its index
        /// changes which record every caller of that name receives, with no error raised.
        /// </summary>
        public Cricketer ManishPandey { get { return _rows[217]; } }

        public Cricketer GautamGambhir { get { return _rows[218]; } }

        public Cricketer RobinUthappa { get { return _rows[219]; } }

        public Cricketer ChrisLynn { get { return _rows[220]; } }

        public Cricketer SuryakumarYadav { get { return _rows[221]; } }

        public Cricketer VaibhavRawal { get { return _rows[222]; } }

        public Cricketer YusufPathan { get { return _rows[223]; } }

        public Cricketer RyantenDoeschate { get { return _rows[224]; } }

        public Cricketer JamesNeesham { get { return _rows[225]; } }

        public Cricketer JohanBotha { get { return _rows[226]; } }

        public Cricketer AzharMahmood { get { return _rows[227]; } }

        public Cricketer KuldeepYadav { get { return _rows[228]; } }

        public Cricketer PiyushChawla { get { return _rows[229]; } }

        public Cricketer KCCariappa { get { return _rows[230]; } }

        public Cricketer BradHogg { get { return _rows[231]; } }

        public Cricketer MithunManhas { get { return _rows[232]; } }

        public Cricketer IshwarPandey { get { return _rows[233]; } }

        public Cricketer MattHenry { get { return _rows[234]; } }

        public Cricketer SamuelBadree { get { return _rows[235]; } }

        public Cricketer MuraliVijay { get { return _rows[236]; } }

        public Cricketer VirenderSehwag { get { return _rows[237]; } }

        public Cricketer WriddhimanSaha { get { return _rows[238]; } }

        public Cricketer AnureetSingh { get { return _rows[239]; } }

        public Cricketer KaranveerSingh { get { return _rows[240]; } }

        public Cricketer SandeepSharma { get { return _rows[241]; } }

        public Cricketer ShaunMarsh { get { return _rows[242]; } }

        public Cricketer MananVohra { get { return _rows[243]; } }

        public Cricketer ShivamSharma { get { return _rows[244]; } }

        public Cricketer ShardulThakur { get { return _rows[245]; } }

        public Cricketer ParvinderAwana { get { return _rows[246]; } }

        public Cricketer BeuranHendricks { get { return _rows[247]; } }

        public Cricketer YogeshGolwalkar { get { return _rows[248]; } }

        public Cricketer RishiDhawan { get { return _rows[249]; } }

        public Cricketer GurkeeratSingh { get { return _rows[250]; } }

        public Cricketer NikhilNaik { get { return _rows[251]; } }

        public Cricketer ManojTiwary { get { return _rows[252]; } }

        public Cricketer MayankAgarwal { get { return _rows[253]; } }

        public Cricketer SaurabhTiwary { get { return _rows[254]; } }

        public Cricketer KedarJadhav { get { return _rows[255]; } }

        public Cricketer ShreyasIyer { get { return _rows[256]; } }

        public Cricketer TravisHead { get { return _rows[257]; } }

        public Cricketer YuvrajSingh { get { return _rows[258]; } }

        public Cricketer AlbieMorkel { get { return _rows[259]; } }

        public Cricketer JayantYadav { get { return _rows[260]; } }

        public Cricketer MarcusStoinis { get { return _rows[261]; } }

        public Cricketer CMGautam { get { return _rows[262]; } }

        public Cricketer SrikarBharat { get { return _rows[263]; } }

        public Cricketer AmitMishra { get { return _rows[264]; } }

        public Cricketer DominicJoseph { get { return _rows[265]; } }

        public Cricketer NathanCoulterNile { get { return _rows[266]; } }

        public Cricketer ZaheerKhan { get { return _rows[267]; } }

        public Cricketer JaydevUnadkat { get { return _rows[268]; } }

        public Cricketer ShahbazNadeem { get { return _rows[269]; } }

        public Cricketer GurinderSandhu { get { return _rows[270]; } }

        public Cricketer KKJiyas { get { return _rows[271]; } }

        public Cricketer SiddeshLad { get { return _rows[272]; } }

        /// <summary>
        /// AmbatiRayudu01 reads row 273, while AmbatiRayudu reads row 10. They are two separate
        /// positions, and each is reached only through its own name or the id stored in that row.
        /// </summary>
        public Cricketer AmbatiRayudu01 { get { return _rows[273]; } }

        public Cricketer UnmuktChand { get { return _rows[274]; } }

        /// <summary>
        /// LendlSimmons01 reads row 275, separate from LendlSimmons at row 72. A change to one of
        /// these rows does not affect the other.
        /// </summary>
        public Cricketer LendlSimmons01 { get { return _rows[275]; } }

        public Cricketer AidenBlizzard { get { return _rows[276]; } }

        public Cricketer ShreyasGopal { get { return _rows[277]; } }

        public Cricketer KieronPollard { get { return _rows[278]; } }

        public Cricketer HardikPandya { get { return _rows[279]; } }

        public Cricketer ColinMunro { get { return _rows[280]; } }

        public Cricketer NitishRana { get { return _rows[281]; } }

        public Cricketer AdityaTare { get { return _rows[282]; } }

        public Cricketer ParthivPatel { get { return _rows[283]; } }

        public Cricketer HarbhajanSingh { get { return _rows[284]; } }

        public Cricketer JaspritBumrah { get { return _rows[285]; } }

        public Cricketer JagadeeshaSuchith { get { return _rows[286]; } }

        public Cricketer VinayKumar { get { return _rows[287]; } }

        public Cricketer PragyanOjha { get { return _rows[288]; } }

        public Cricketer PawanSuyal { get { return _rows[289]; } }

        public Cricketer MarchantdeLange { get { return _rows[290]; } }

        public Cricketer AbhimanyuMithun { get { return _rows[291]; } }

        public Cricketer AkshayWakhare { get { return _rows[292]; } }

        public Cricketer KarunNair { get { return _rows[293]; } }

        public Cricketer RajatBhatia { get { return _rows[294]; } }

        public Cricketer DeepakHooda { get { return _rows[295]; } }

        public Cricketer ChrisMorris { get { return _rows[296]; } }

        public Cricketer DineshSalunkhe { get { return _rows[297]; } }

        public Cricketer AnkitSharma { get { return _rows[298]; } }

        public Cricketer AbhishekNayar { get { return _rows[299]; } }

        public Cricketer PardeepSahu { get { return _rows[300]; } }

        public Cricketer SagarTrivedi { get { return _rows[301]; } }

        public Cricketer SanjuSamson { get { return _rows[302]; } }

        public Cricketer DishantYagnik { get { return _rows[303]; } }

        public Cricketer PravinTambe { get { return _rows[304]; } }

        public Cricketer RahulTewatia { get { return _rows[305]; } }

        public Cricketer KaneRichardson { get { return _rows[306]; } }

        public Cricketer BenCutting { get { return _rows[307]; } }

        public Cricketer DhawalKulkarni { get { return _rows[308]; } }

        public Cricketer VikramjeetMalik { get { return _rows[309]; } }

        public Cricketer RustyTheron { get { return _rows[310]; } }

        public Cricketer BarinderSran { get { return _rows[311]; } }

        public Cricketer MandeepSingh { get { return _rows[312]; } }

        public Cricketer NicMaddinson { get { return _rows[313]; } }

        public Cricketer SarfarazKhan { get { return _rows[314]; } }

        public Cricketer VijayZol { get { return _rows[315]; } }

        public Cricketer SubramaniamBadrinath { get { return _rows[316]; } }

        public Cricketer ShishirBhavane { get { return _rows[317]; } }

        public Cricketer DavidWiese { get { return _rows[318]; } }

        public Cricketer JalajSaxena { get { return _rows[319]; } }

        public Cricketer YogeshTakawale { get { return _rows[320]; } }

        public Cricketer DineshKarthik { get { return _rows[321]; } }

        public Cricketer ManvinderBisla { get { return _rows[322]; } }

        public Cricketer AshokDinda { get { return _rows[323]; } }

        public Cricketer YuzvendraChahal { get { return _rows[324]; } }

        public Cricketer HarshalPatel { get { return _rows[325]; } }

        public Cricketer IqbalAbdulla { get { return _rows[326]; } }

        public Cricketer AbuNechim { get { return _rows[327]; } }

        public Cricketer VarunAaron { get { return _rows[328]; } }

        public Cricketer SeanAbbott { get { return _rows[329]; } }

        public Cricketer SandeepWarrier { get { return _rows[330]; } }

        /// <summary>
        /// AdamMilne01 reads row 331, separate from AdamMilne at row 85. As with the other suffixed
        /// names, the two properties never share a row.
        /// </summary>
        public Cricketer AdamMilne01 { get { return _rows[331]; } }

        public Cricketer SreenathAravind { get { return _rows[332]; } }

        public Cricketer KLRahul { get { return _rows[333]; } }

        public Cricketer RickyBhui { get { return _rows[334]; } }

        public Cricketer HanumaVihari { get { return _rows[335]; } }

        public Cricketer AshishReddy { get { return _rows[336]; } }

        public Cricketer MoisesHenriques { get { return _rows[337]; } }

        public Cricketer ParvezRasool { get { return _rows[338]; } }

        public Cricketer KarnSharma { get { return _rows[339]; } }

        public Cricketer LaxmiRatanShukla { get { return _rows[340]; } }

        public Cricketer PadmanabhanPrasanth { get { return _rows[341]; } }

        public Cricketer BipulSharma { get { return _rows[342]; } }

        public Cricketer NamanOjha { get { return _rows[343]; } }

        public Cricketer PraveenKumar { get { return _rows[344]; } }

        public Cricketer ChamaMilind { get { return _rows[345]; } }

        public Cricketer SiddarthKaul { get { return _rows[346]; } }

        public Cricketer FawadAhmed { get { return _rows[347]; } }

        public Cricketer NathanLyon { get { return _rows[348]; } }

        /// <summary>
        /// ShaunMarsh01 reads row 349, separate from ShaunMarsh at row 242.
        /// </summary>
        public Cricketer ShaunMarsh01 { get { return _rows[349]; } }

        public Cricketer PeterNevill { get { return _rows[350]; } }

        public Cricketer ChrisRogers { get { return _rows[351]; } }

        public Cricketer PeterSiddle { get { return _rows[352]; } }

        public Cricketer AdamVoges { get { return _rows[353]; } }

        public Cricketer AlastairCook { get { return _rows[354]; } }

        public Cricketer AdamLyth { get { return _rows[355]; } }

        public Cricketer BenStokes { get { return _rows[356]; } }

        public Cricketer MarkWood { get { return _rows[357]; } }

        public Cricketer AdilRashid { get { return _rows[358]; } }

        public Cricketer MichaelSwart { get { return _rows[359]; } }

        public Cricketer StephanMyburgh { get { return _rows[360]; } }

        public Cricketer BenCooper { get { return _rows[361]; } }

        public Cricketer PeterBorren { get { return _rows[362]; } }

        public Cricketer WesleyBarresi { get { return _rows[363]; } }

        public Cricketer PieterSeelaar { get { return _rows[364]; } }

        /// <summary>
        /// This is the last and highest position, 365, so the sheet must hold at least 366 rows for
        /// every named property to work. A row added to the data is already reachable through the
        /// int and string indexers; it needs a new property here only if it should also be
        /// reachable by name.
        /// </summary>
        public Cricketer MichaelRippon { get { return _rows[365]; } }
        #endregion
    }
}
