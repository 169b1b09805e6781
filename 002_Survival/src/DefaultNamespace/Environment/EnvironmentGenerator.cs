/*
 * Scatters environment prefabs over the Ground layer and keeps one EnvironmentValue per placed
 * instance in _objects. EnvironmentSaver persists that list, and other classes prune it through
 * Objects and Destroy. FirstGeneration must run before anything else: it fills the prefab name
 * list, lays out the ground view, and loads saved values or starts empty. CreateAllObjects then
 * either instantiates the loaded values or raycasts a grid of points and places pairs of objects.
 * Later, Regenerate moves the working strip along x by tiles, dropping objects left behind and
 * adding one new row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;
using Random = UnityEngine.Random;

namespace DefaultNamespace.Environment
{
    // Генерирует нужное кол-во предметов на тайл и сохраняет их в список.
    public class EnvironmentGenerator
    {
        /// <summary>
        /// Supplies EnvironmentXThreshold, EnvironmentFarXThreshold and the per-column percentages
        /// in NeedPointDensityEnvironment that steer placement.
        /// </summary>
        [Inject] private readonly LocationSettings _settings;
        [Inject] private readonly EnvironmentSaver _saver;

        /// <summary>
        /// Its CheckAroundObject result decides whether the next copy of a pair moves along z or
        /// stays on the same spot.
        /// </summary>
        [Inject] private readonly PlaceChecker _placeChecker;
        
        /// <summary>
        /// The first child of the object named Ground; FirstGeneration lays it flat and stretches
        /// it.
        /// </summary>
        private Transform _view;
        private RaycastHit[] _points;
        /// <summary>
        /// Null until FirstGeneration runs. CreateObj appends an entry for every instance it makes,
        /// and entries restored from a save start with a null Object.
        /// </summary>
        private List<EnvironmentValue> _objects;
        private readonly List<string> _prefabs = new List<string>();

        /// <summary>
        /// Returns the live list, not a copy, so callers share every later addition and removal.
        /// </summary>
        public List<EnvironmentValue> Objects => _objects;

        /// <summary>
        /// Appends the names used to load prefabs from Resources/Prefab/Environment/. Each call
        /// appends the whole set again, so it is meant to run once; FirstGeneration is its caller
        /// here. Picks use a uniform index over this list, so a name that appears twice is twice as
        /// likely as a name listed once. GenerateAfterLoad also restores only saved names found in
        /// this list.
        /// </summary>
        private void GetPrefabs()
        {
            _prefabs.Add("Floare01");
            _prefabs.Add("Floare101");
            _prefabs.Add("Floare102");
            _prefabs.Add("Floare103");
            _prefabs.Add("Floare104");
            _prefabs.Add("Floare105");
            _prefabs.Add("Floare106");
            _prefabs.Add("Floare107");
            _prefabs.Add("Floare108");
            _prefabs.Add("Floare109");
            _prefabs.Add("Floare1010");
            _prefabs.Add("Floare10101");
            _prefabs.Add("Floare10102");
            _prefabs.Add("Floare10103");
            _prefabs.Add("Floare10104");
            _prefabs.Add("Floare1011");
            _prefabs.Add("Floare1011");
            _prefabs.Add("Floare1012");
            _prefabs.Add("Floare1012");
            _prefabs.Add("Floare1013");
            _prefabs.Add("Floare1013");
            _prefabs.Add("Floare1014");
            _prefabs.Add("Floare1014");
            _prefabs.Add("Floare1015");
            _prefabs.Add("Floare1015");
            _prefabs.Add("Floare1016");
            _prefabs.Add("Floare1016");
            _prefabs.Add("Floare1017");
            _prefabs.Add("Floare1017");
            _prefabs.Add("Floare1018");
            _prefabs.Add("Floare1018");
            _prefabs.Add("Floare1019");
            _prefabs.Add("Floare1019");
            _prefabs.Add("Floare102");
            _prefabs.Add("Floare1020");
            _prefabs.Add("Floare1020");
            _prefabs.Add("Floare1021");
            _prefabs.Add("Floare1021");
            _prefabs.Add("Floare1022");
            _prefabs.Add("Floare1022");
            _prefabs.Add("Floare1023");
            _prefabs.Add("Floare1023");
            _prefabs.Add("Floare1024");
            _prefabs.Add("Floare1024");
            _prefabs.Add("Floare1025");
            _prefabs.Add("Floare1025");
            _prefabs.Add("Floare1026");
            _prefabs.Add("Floare1026");
            _prefabs.Add("Floare1027");
            _prefabs.Add("Floare1027");
            _prefabs.Add("Floare1028");
            _prefabs.Add("Floare1028");
            _prefabs.Add("Floare1029");
            _prefabs.Add("Floare1029");
            _prefabs.Add("Floare103");
            _prefabs.Add("Floare1030");
            _prefabs.Add("Floare1030");
            _prefabs.Add("Floare1032");
            _prefabs.Add("Floare1032");
            _prefabs.Add("Floare1033");
            _prefabs.Add("Floare1033");
            _prefabs.Add("Floare1034");
            _prefabs.Add("Floare1034");
            _prefabs.Add("Floare1035");
            _prefabs.Add("Floare1035");
            _prefabs.Add("Floare1037");
            _prefabs.Add("Floare1037");
            _prefabs.Add("Floare1039");
            _prefabs.Add("Floare1039");
            _prefabs.Add("Floare1040");
            _prefabs.Add("Floare1040");
            _prefabs.Add("Floare1041");
            _prefabs.Add("Floare1041");
            _prefabs.Add("Floare1042");
            _prefabs.Add("Floare1042");
            _prefabs.Add("Floare1043");
            _prefabs.Add("Floare1043");
            _prefabs.Add("Floare1044");
            _prefabs.Add("Floare1044");
            _prefabs.Add("Floare1045");
            _prefabs.Add("Floare1045");
            _prefabs.Add("Floare1046");
            _prefabs.Add("Floare1046");
            _prefabs.Add("Floare1047");
            _prefabs.Add("Floare1047");
            _prefabs.Add("Floare1048");
            _prefabs.Add("Floare1048");
            _prefabs.Add("Floare1049");
            _prefabs.Add("Floare1049");
            _prefabs.Add("Floare105");
            _prefabs.Add("Floare1050");
            _prefabs.Add("Floare1050");
            _prefabs.Add("Floare1051");
            _prefabs.Add("Floare1051");
            _prefabs.Add("Floare1052");
            _prefabs.Add("Floare1052");
            _prefabs.Add("Floare1053");
            _prefabs.Add("Floare1053");
            _prefabs.Add("Floare1054");
            _prefabs.Add("Floare1054");
            _prefabs.Add("Floare1055");
            _prefabs.Add("Floare1055");
            _prefabs.Add("Floare1056");
            _prefabs.Add("Floare1056");
            _prefabs.Add("Floare1057");
            _prefabs.Add("Floare1057");
            _prefabs.Add("Floare1058");
            _prefabs.Add("Floare1058");
            _prefabs.Add("Floare1059");
            _prefabs.Add("Floare1059");
            _prefabs.Add("Floare106");
            _prefabs.Add("Floare1060");
            _prefabs.Add("Floare1060");
            _prefabs.Add("Floare1061");
            _prefabs.Add("Floare1061");
            _prefabs.Add("Floare1062");
            _prefabs.Add("Floare1062");
            _prefabs.Add("Floare1063");
            _prefabs.Add("Floare1063");
            _prefabs.Add("Floare1064");
            _prefabs.Add("Floare1064");
            _prefabs.Add("Floare1065");
            _prefabs.Add("Floare1065");
            _prefabs.Add("Floare1066");
            _prefabs.Add("Floare1066");
            _prefabs.Add("Floare1067");
            _prefabs.Add("Floare1067");
            _prefabs.Add("Floare1068");
            _prefabs.Add("Floare1068");
            _prefabs.Add("Floare1069");
            _prefabs.Add("Floare1069");
            _prefabs.Add("Floare107");
            _prefabs.Add("Floare1070");
            _prefabs.Add("Floare1070");
            _prefabs.Add("Floare1071");
            _prefabs.Add("Floare1071");
            _prefabs.Add("Floare1072");
            _prefabs.Add("Floare1072");
            _prefabs.Add("Floare1073");
            _prefabs.Add("Floare1073");
            _prefabs.Add("Floare1074");
            _prefabs.Add("Floare1074");
            _prefabs.Add("Floare1076");
            _prefabs.Add("Floare1076");
            _prefabs.Add("Floare1077");
            _prefabs.Add("Floare1077");
            _prefabs.Add("Floare1078");
            _prefabs.Add("Floare1078");
            _prefabs.Add("Floare1079");
            _prefabs.Add("Floare1079");
            _prefabs.Add("Floare108");
            _prefabs.Add("Floare1080");
            _prefabs.Add("Floare1080");
            _prefabs.Add("Floare1081");
            _prefabs.Add("Floare1081");
            _prefabs.Add("Floare1082");
            _prefabs.Add("Floare1082");
            _prefabs.Add("Floare1083");
            _prefabs.Add("Floare1083");
            _prefabs.Add("Floare1084");
            _prefabs.Add("Floare1084");
            _prefabs.Add("Floare1085");
            _prefabs.Add("Floare1085");
            _prefabs.Add("Floare1086");
            _prefabs.Add("Floare1086");
            _prefabs.Add("Floare1087");
            _prefabs.Add("Floare1087");
            _prefabs.Add("Floare1088");
            _prefabs.Add("Floare1088");
            _prefabs.Add("Floare109");
            _prefabs.Add("Floare1101");
            _prefabs.Add("Floare1101");
            _prefabs.Add("Floare1102");
            _prefabs.Add("Floare1102");
            _prefabs.Add("Floare1103");
            _prefabs.Add("Floare1103");
            _prefabs.Add("Floare1104");
            _prefabs.Add("Floare1104");
            _prefabs.Add("Floare111");
            _prefabs.Add("Floare111");
            _prefabs.Add("Floare112");
            _prefabs.Add("Floare112");
            _prefabs.Add("Floare113");
            _prefabs.Add("Floare113");
            _prefabs.Add("Floare114");
            _prefabs.Add("Floare114");
            _prefabs.Add("Floare115");
            _prefabs.Add("Floare115");
            _prefabs.Add("Floare116");
            _prefabs.Add("Floare116");
            _prefabs.Add("Floare117");
            _prefabs.Add("Floare117");
            _prefabs.Add("Floare118");
            _prefabs.Add("Floare118");
            _prefabs.Add("Floare119");
            _prefabs.Add("Floare119");
            _prefabs.Add("Floare12");
            _prefabs.Add("Floare120");
            _prefabs.Add("Floare120");
            _prefabs.Add("Floare121");
            _prefabs.Add("Floare121");
            _prefabs.Add("Floare122");
            _prefabs.Add("Floare122");
            _prefabs.Add("Floare123");
            _prefabs.Add("Floare123");
            _prefabs.Add("Floare124");
            _prefabs.Add("Floare124");
            _prefabs.Add("Floare125");
            _prefabs.Add("Floare125");
            _prefabs.Add("Floare126");
            _prefabs.Add("Floare126");
            _prefabs.Add("Floare127");
            _prefabs.Add("Floare127");
            _prefabs.Add("Floare128");
            _prefabs.Add("Floare128");
            _prefabs.Add("Floare131");
            _prefabs.Add("Floare131");
            _prefabs.Add("Floare132");
            _prefabs.Add("Floare132");
            _prefabs.Add("Floare133");
            _prefabs.Add("Floare133");
            _prefabs.Add("Floare134");
            _prefabs.Add("Floare134");
            _prefabs.Add("Floare135");
            _prefabs.Add("Floare135");
            _prefabs.Add("Floare136");
            _prefabs.Add("Floare136");
            _prefabs.Add("Floare137");
            _prefabs.Add("Floare137");
            _prefabs.Add("Floare138");
            _prefabs.Add("Floare138");
            _prefabs.Add("Floare139");
            _prefabs.Add("Floare139");
            _prefabs.Add("Floare13");
            _prefabs.Add("Floare1310");
            _prefabs.Add("Floare1310");
            _prefabs.Add("Floare1311");
            _prefabs.Add("Floare1311");
            _prefabs.Add("Floare1312");
            _prefabs.Add("Floare1312");
            _prefabs.Add("Floare1313");
            _prefabs.Add("Floare1313");
            _prefabs.Add("Floare1314");
            _prefabs.Add("Floare1314");
            _prefabs.Add("Floare1315");
            _prefabs.Add("Floare1315");
            _prefabs.Add("Floare1316");
            _prefabs.Add("Floare1316");
            _prefabs.Add("Floare1317");
            _prefabs.Add("Floare1317");
            _prefabs.Add("Floare1318");
            _prefabs.Add("Floare1318");
            _prefabs.Add("Floare1319");
            _prefabs.Add("Floare1319");
            _prefabs.Add("Floare132");
            _prefabs.Add("Floare1320");
            _prefabs.Add("Floare1320");
            _prefabs.Add("Floare1321");
            _prefabs.Add("Floare1321");
            _prefabs.Add("Floare1324");
            _prefabs.Add("Floare1324");
            _prefabs.Add("Floare1325");
            _prefabs.Add("Floare1325");
            _prefabs.Add("Floare1326");
            _prefabs.Add("Floare1326");
            _prefabs.Add("Floare1328");
            _prefabs.Add("Floare1328");
            _prefabs.Add("Floare1329");
            _prefabs.Add("Floare1329");
            _prefabs.Add("Floare133");
            _prefabs.Add("Floare1330");
            _prefabs.Add("Floare1330");
            _prefabs.Add("Floare1331");
            _prefabs.Add("Floare1331");
            _prefabs.Add("Floare1332");
            _prefabs.Add("Floare1332");
            _prefabs.Add("Floare1333");
            _prefabs.Add("Floare1333");
            _prefabs.Add("Floare1334");
            _prefabs.Add("Floare1334");
            _prefabs.Add("Floare1336");
            _prefabs.Add("Floare1336");
            _prefabs.Add("Floare1337");
            _prefabs.Add("Floare1337");
            _prefabs.Add("Floare134");
            _prefabs.Add("Floare135");
            _prefabs.Add("Floare136");
            _prefabs.Add("Floare137");
            _prefabs.Add("Floare138");
            _prefabs.Add("Floare139");
            _prefabs.Add("Floare14");
            _prefabs.Add("Floare141");
            _prefabs.Add("Floare141");
            _prefabs.Add("Floare142");
            _prefabs.Add("Floare142");
            _prefabs.Add("Floare143");
            _prefabs.Add("Floare143");
            _prefabs.Add("Floare144");
            _prefabs.Add("Floare144");
            _prefabs.Add("Floare145");
            _prefabs.Add("Floare145");
            _prefabs.Add("Floare146");
            _prefabs.Add("Floare146");
            _prefabs.Add("Floare147");
            _prefabs.Add("Floare147");
            _prefabs.Add("Floare148");
            _prefabs.Add("Floare148");
            _prefabs.Add("Floare149");
            _prefabs.Add("Floare149");
            _prefabs.Add("Floare15");
            _prefabs.Add("Floare1510");
            _prefabs.Add("Floare1510");
            _prefabs.Add("Floare1511");
            _prefabs.Add("Floare1511");
            _prefabs.Add("Floare1512");
            _prefabs.Add("Floare1512");
            _prefabs.Add("Floare1513");
            _prefabs.Add("Floare1513");
            _prefabs.Add("Floare1514");
            _prefabs.Add("Floare1514");
            _prefabs.Add("Floare1515");
            _prefabs.Add("Floare1515");
            _prefabs.Add("Floare1516");
            _prefabs.Add("Floare1516");
            _prefabs.Add("Floare1517");
            _prefabs.Add("Floare1517");
            _prefabs.Add("Floare1518");
            _prefabs.Add("Floare1518");
            _prefabs.Add("Floare1519");
            _prefabs.Add("Floare1519");
            _prefabs.Add("Floare152");
            _prefabs.Add("Floare1521");
            _prefabs.Add("Floare1521");
            _prefabs.Add("Floare1523");
            _prefabs.Add("Floare1523");
            _prefabs.Add("Floare1524");
            _prefabs.Add("Floare1524");
            _prefabs.Add("Floare1525");
            _prefabs.Add("Floare1525");
            _prefabs.Add("Floare1526");
            _prefabs.Add("Floare1526");
            _prefabs.Add("Floare1528");
            _prefabs.Add("Floare1528");
            _prefabs.Add("Floare1529");
            _prefabs.Add("Floare1529");
            _prefabs.Add("Floare153");
            _prefabs.Add("Floare1530");
            _prefabs.Add("Floare1530");
            _prefabs.Add("Floare1531");
            _prefabs.Add("Floare1531");
            _prefabs.Add("Floare1532");
            _prefabs.Add("Floare1532");
            _prefabs.Add("Floare1533");
            _prefabs.Add("Floare1533");
            _prefabs.Add("Floare1534");
            _prefabs.Add("Floare1534");
            _prefabs.Add("Floare1536");
            _prefabs.Add("Floare1536");
            _prefabs.Add("Floare1537");
            _prefabs.Add("Floare1537");
            _prefabs.Add("Floare154");
            _prefabs.Add("Floare155");
            _prefabs.Add("Floare156");
            _prefabs.Add("Floare157");
            _prefabs.Add("Floare158");
            _prefabs.Add("Floare159");
            _prefabs.Add("Floare16");
            _prefabs.Add("Floare161");
            _prefabs.Add("Floare161");
            _prefabs.Add("Floare166");
            _prefabs.Add("Floare166");
            _prefabs.Add("Floare167");
            _prefabs.Add("Floare167");
            _prefabs.Add("Floare168");
            _prefabs.Add("Floare168");
            _prefabs.Add("Floare169");
            _prefabs.Add("Floare169");
            _prefabs.Add("Floare171");
            _prefabs.Add("Floare171");
            _prefabs.Add("Floare173");
            _prefabs.Add("Floare173");
            _prefabs.Add("Floare174");
            _prefabs.Add("Floare174");
            _prefabs.Add("Floare175");
            _prefabs.Add("Floare175");
            _prefabs.Add("Floare176");
            _prefabs.Add("Floare176");
            _prefabs.Add("Floare177");
            _prefabs.Add("Floare177");
            _prefabs.Add("Floare178");
            _prefabs.Add("Floare178");
            _prefabs.Add("Floare179");
            _prefabs.Add("Floare179");
            _prefabs.Add("Floare181");
            _prefabs.Add("Floare181");
            _prefabs.Add("Floare183");
            _prefabs.Add("Floare183");
            _prefabs.Add("Floare184");
            _prefabs.Add("Floare184");
            _prefabs.Add("Floare185");
            _prefabs.Add("Floare185");
            _prefabs.Add("Floare186");
            _prefabs.Add("Floare186");
            _prefabs.Add("Floare187");
            _prefabs.Add("Floare187");
            _prefabs.Add("Floare188");
            _prefabs.Add("Floare188");
            _prefabs.Add("Floare19");
            _prefabs.Add("Floare191");
            _prefabs.Add("Floare191");
            _prefabs.Add("Floare2");
            _prefabs.Add("Floare221");
            _prefabs.Add("Floare222");
            _prefabs.Add("Floare223");
            _prefabs.Add("Floare224");
            _prefabs.Add("Floare225");
            _prefabs.Add("Floare226");
            _prefabs.Add("Floare227");
            _prefabs.Add("Floare228");
            _prefabs.Add("Floare229");
            _prefabs.Add("Floare231");
            _prefabs.Add("Floare232");
            _prefabs.Add("Floare233");
            _prefabs.Add("Floare234");
            _prefabs.Add("Floare235");
            _prefabs.Add("Floare236");
            _prefabs.Add("Floare237");
            _prefabs.Add("Floare238");
            _prefabs.Add("Floare239");
            _prefabs.Add("Floare3");
            _prefabs.Add("Floare4");
            _prefabs.Add("Floare41");
            _prefabs.Add("Floare41");
            _prefabs.Add("Floare42");
            _prefabs.Add("Floare42");
            _prefabs.Add("Floare43");
            _prefabs.Add("Floare43");
            _prefabs.Add("Floare44");
            _prefabs.Add("Floare44");
            _prefabs.Add("Floare45");
            _prefabs.Add("Floare45");
            _prefabs.Add("Floare46");
            _prefabs.Add("Floare46");
            _prefabs.Add("Floare47");
            _prefabs.Add("Floare47");
            _prefabs.Add("Floare48");
            _prefabs.Add("Floare48");
            _prefabs.Add("Floare49");
            _prefabs.Add("Floare49");
            _prefabs.Add("Floare7");
            _prefabs.Add("Floare71");
            _prefabs.Add("Floare71");
            _prefabs.Add("Floare72");
            _prefabs.Add("Floare72");
            _prefabs.Add("Floare73");
            _prefabs.Add("Floare73");
            _prefabs.Add("Floare74");
            _prefabs.Add("Floare74");
            _prefabs.Add("Floare75");
            _prefabs.Add("Floare75");
            _prefabs.Add("Floare76");
            _prefabs.Add("Floare76");
            _prefabs.Add("Floare77");
            _prefabs.Add("Floare77");
            _prefabs.Add("Floare78");
            _prefabs.Add("Floare78");
            _prefabs.Add("Floare79");
            _prefabs.Add("Floare79");
            _prefabs.Add("Floare81");
            _prefabs.Add("Floare81");
            _prefabs.Add("Floare821");
            _prefabs.Add("Floare822");
            _prefabs.Add("Floare823");
            _prefabs.Add("Floare824");
            _prefabs.Add("Floare825");
            _prefabs.Add("Floare826");
            _prefabs.Add("Floare827");
            _prefabs.Add("Floare828");
            _prefabs.Add("Floare829");
            _prefabs.Add("Floare8210");
            _prefabs.Add("Floare82101");
            _prefabs.Add("Floare82102");
            _prefabs.Add("Floare82103");
            _prefabs.Add("Floare82104");
            _prefabs.Add("Floare8211");
            _prefabs.Add("Floare8212");
            _prefabs.Add("Floare8213");
            _prefabs.Add("Floare8214");
            _prefabs.Add("Floare8215");
            _prefabs.Add("Floare8216");
            _prefabs.Add("Floare8217");
            _prefabs.Add("Floare8218");
            _prefabs.Add("Floare8219");
            _prefabs.Add("Floare831");
            _prefabs.Add("Floare832");
            _prefabs.Add("Floare833");
            _prefabs.Add("Floare834");
            _prefabs.Add("Floare835");
            _prefabs.Add("Floare836");
            _prefabs.Add("Floare837");
            _prefabs.Add("Floare838");
            _prefabs.Add("Floare839");
            _prefabs.Add("Floare9");
            _prefabs.Add("Floare911");
            _prefabs.Add("Floare912");
            _prefabs.Add("Floare913");
            _prefabs.Add("Floare914");
            _prefabs.Add("Floare915");
            _prefabs.Add("Floare916");
            _prefabs.Add("Floare917");
            _prefabs.Add("Floare918");
            _prefabs.Add("Floare919");
            _prefabs.Add("PLangaLac001");
            _prefabs.Add("PLangaLac002");
            _prefabs.Add("PLangaLac003");
            _prefabs.Add("PLangaLac004");
            _prefabs.Add("PLangaLac005");
            _prefabs.Add("PLangaLac006");
            _prefabs.Add("PLangaLac007");
            _prefabs.Add("PLangaLac008");
            _prefabs.Add("PLangaLac009");
            _prefabs.Add("StancaLlc001");
            _prefabs.Add("StancaLlc002");
            _prefabs.Add("StancaLlc003");
            _prefabs.Add("StancaLlc004");
            _prefabs.Add("StancaLlc005");
            _prefabs.Add("StancaLlc006");
            _prefabs.Add("StancaLlc007");
            _prefabs.Add("StancaLlc008");
            _prefabs.Add("StancaLlc009");
            _prefabs.Add("StancaLlc010");
            _prefabs.Add("StancaLlc011");
            _prefabs.Add("StancaLlc012");
            _prefabs.Add("StancaLlc013");
            _prefabs.Add("StancaMa001");
            _prefabs.Add("StancaMa002");
            _prefabs.Add("StancaMa003");
            _prefabs.Add("StancaMa004");
            _prefabs.Add("StancaMa005");
            _prefabs.Add("StancaMa006");
            _prefabs.Add("StancaMa007");
            _prefabs.Add("StancaMa008");
            _prefabs.Add("StancaMa009");
            _prefabs.Add("StancaMa010");
            _prefabs.Add("StancaMa011");
            _prefabs.Add("StancaMa012");
            _prefabs.Add("StancaMa013");
            _prefabs.Add("StancaVmr001");
            _prefabs.Add("StancaVmr002");
            _prefabs.Add("StancaVmr003");
            _prefabs.Add("StancaVmr004");
            _prefabs.Add("StancaVmr005");
            _prefabs.Add("StancaVmr006");
            _prefabs.Add("StancaVmr007");
            _prefabs.Add("StancaVmr008");
            _prefabs.Add("StancaVmr009");
            _prefabs.Add("StancaVmr010");
            _prefabs.Add("StoleLemn001");
            _prefabs.Add("StoleLemn002");
            _prefabs.Add("StoleLemn003");
            _prefabs.Add("StoleLemn004");
            _prefabs.Add("StoO001");
            _prefabs.Add("StoO002");
            _prefabs.Add("StoO003");
            _prefabs.Add("StoO004");
            _prefabs.Add("StoO005");
            _prefabs.Add("StoO007");
            _prefabs.Add("StoO008");
            _prefabs.Add("StoO009");
            _prefabs.Add("StoO0011");
            _prefabs.Add("StoO0012");
            _prefabs.Add("StoO0013");
            _prefabs.Add("StoO0014");
            _prefabs.Add("StoO0015");
            _prefabs.Add("StoO0016");
            _prefabs.Add("StoO0017");
            _prefabs.Add("StoO0018");
            _prefabs.Add("StoO0019");
            _prefabs.Add("StoO0020");
            _prefabs.Add("StoO0021");
            _prefabs.Add("StoO0022");
            _prefabs.Add("StoO0023");
            _prefabs.Add("StoO0024");
            _prefabs.Add("StoO0025");
            _prefabs.Add("StoO0026");
            _prefabs.Add("StoO0027");
            _prefabs.Add("StoO0028");
            _prefabs.Add("StoO0030");
            _prefabs.Add("StoO0031");
            _prefabs.Add("StoO0032");
            _prefabs.Add("StoO0033");
            _prefabs.Add("StoO0036");
        }

        /// <summary>
        /// Must be called before Regenerate, Save or Objects are used, because this is where
        /// _objects is created.
        /// </summary>
        public void FirstGeneration()
        {
            _view = GetView();
            GetPrefabs();
            
            // With y at 0, the view is placed at (15, 0.1, 0).
            float y = 0;



            // Rotating 90 degrees about x lays the view flat. Scale is reset to one first, so the
            // y kept by the assignment below is 1, and the final scale is (30, 1, 310).
            _view.rotation = Quaternion.Euler(90, 0, 0);
            _view.localScale = Vector3.one;
            _view.position = new Vector3
            {
                x = y + 15,
                y = .1f,
                z = 0,
            };
            _view.localScale = new Vector3
            {
                x = 30,
                y = _view.localScale.y,
                z = 310,
            };

            // Load returns null when nothing is stored. The empty list that replaces null is what
            // makes CreateAllObjects run a fresh scan instead of a restore.
            var loadData = _saver.Load();
            if (loadData != null)
                _objects = loadData;
            else
                _objects = new List<EnvironmentValue>();

            // Runs only after _objects exists, because CreateAllObjects starts by reading its
            // Count.
            CreateAllObjects();
        }

        /// <summary>
        /// A non-empty list means saved data was loaded, so only the restore runs. Otherwise each z
        /// row from 0 to 329 is sampled along x with downward rays. A random subset of the hit
        /// points passes the density test, and each point that passes spawns one or two pairs of
        /// the same random prefab.
        /// </summary>
        private void CreateAllObjects()
        {
            if (_objects.Count > 0)
            {
                GenerateAfterLoad();
                return;
            }

            // Reused for every row and cleared at the start of each row, so its indexes restart at
            // 0 and line up with col only within the current row.
            var points = new List<RaycastHit>();
            // 330 rows, one per whole unit of z.
            for (int z = 0; z < 300+30; z++)
            {
                var z1 = z;
                if (z < 150) z1 += 30;
                points.Clear();

                float shiftPositionX = 0;
                int stackBlocks = 0;
                // Samples from 3 units before the threshold to 15 units after it in 0.3 steps,
                // about 60 rays per row. With a threshold of 40 that is x = 37, 37.3, and so on up
                // to just under 55.
                for (float x = (_settings.EnvironmentXThreshold - 3); x < (_settings.EnvironmentXThreshold + 15); x+=.3f)
                {
                    // Counts every sample, hit or miss, while points only receives hits; that is
                    // why the placement loop below stops once col reaches points.Count.
                    stackBlocks++;
                    var point = new RaycastHit();
                    // The ray starts at height 50 and is 110 long, so it finds Ground anywhere
                    // between y = 50 and y = -60; other layers are ignored.
                    var ray = new Ray(new Vector3(x, 50, z), Vector3.down);

                    bool raycast = UnityEngine.Physics.Raycast(ray, out var point1, 110f, LayerMask.GetMask("Ground"));

                    // A missed sample is logged and skipped, leaving no entry in points for that
                    // x.
                    if (raycast == false || Single.IsNaN(point1.point.x))
                    {
                        Debug.Log("=====================Нет пола---------------");
                        continue;
                    }

                    point = point1;

                    points.Add(point);
                }

                // With a threshold below 50, the forward pair starts 20 units (twice this value)
                // ahead of the hit point on z, and the backward pair starts 20 behind it;
                // otherwise both pairs start at the hit point.
                if (_settings.EnvironmentXThreshold < 50)
                    shiftPositionX = 10;
                for (var col = 0; col < stackBlocks; col++)
                {
                    // Random.Range with ints excludes the max, so the roll runs from 1 to 99 and
                    // the column is kept only when the roll is below its entry; an entry of 30
                    // keeps 29 of 99 rolls. NeedPointDensityEnvironment needs an entry for every
                    // column index, because this read happens before the bounds check below.
                    if (Random.Range(1, 100) >= _settings.NeedPointDensityEnvironment[col])
                        continue;
                    if (col >= points.Count)
                    {
                        Debug.Log("note");
                        break;
                    }

                    // Hits whose normal leans more than 0.7 toward +x or +z are skipped as too
                    // steep.
                    if (points[col].normal.x > 0.7f || points[col].normal.z > 0.7f)
                        continue;
                    
                    
                    // One yaw between -30 and 30 degrees and one uniform scale between 0.8 and 1.3
                    // are shared by every copy made from this point.
                    float rotate = Random.Range(-30f, 30f);
                    float randomScale = Random.Range(0.8f, 1.3f);

                    // The int overload never returns _prefabs.Count, so the index stays valid
                    // while the list is non-empty.
                    var prefabName = _prefabs[UnityEngine.Random.Range(0, _prefabs.Count)];
                    var prefab = Resources.Load<GameObject>("Prefab/Environment/" + prefabName);
                    // The prefab's depth along z sets the step between copies; the prefab needs at
                    // least one MeshRenderer in its hierarchy.
                    var size = GetSizePrefab(prefab);
                    // Only z is offset; every copy from this point keeps the hit's x.
                    var startX = points[col].point.x;
                    var startZ = points[col].point.z + (shiftPositionX*2);
                    // Makes two copies. After a copy for which CheckAroundObject returns false,
                    // startZ advances by 30% of the depth; a true result leaves startZ unchanged,
                    // so the second copy lands on the first. Example: a depth of 2 gives a 0.6
                    // step, putting the copies at z and z + 0.6.
                    for (int sc = 0; sc < 2; sc++)
                    {
                        var obj = CreateObj(prefab, startX, startZ, randomScale, rotate);
                        if (_placeChecker.CheckAroundObject(obj))
                            continue;
                        
                        var shift = size * 0.3f;
                        startZ += shift;
                    }
                    // Only columns in the first third also get a mirrored pair that starts behind
                    // the hit point and steps toward smaller z. The third uses integer division,
                    // so with 60 samples the first 20 columns qualify.
                    if (col < stackBlocks / 3)
                    {
                        var startZ2 = points[col].point.z - (shiftPositionX*2) ;
                        var size2 = GetSizePrefab(prefab);
                        for (int sc = 0; sc < 2; sc++)
                        {
                            var obj = CreateObj(prefab, startX, startZ2, randomScale, rotate);
                            if (_placeChecker.CheckAroundObject(obj))
                                continue;
                            
                            var shift = size2 * 0.3f;
                            startZ2 -= shift;
                        }
                    }

                }
                
                points.Clear();
            }
            
            // Objects made by CreateObj already carry their instance, so this call only acts on
            // entries that still have none.
            GenerateAfterLoad();
        }

        /// <summary>
        /// Reads the world-space bounds of the first MeshRenderer found in the prefab hierarchy and
        /// returns their z size.
        /// </summary>
        private float GetSizePrefab(GameObject prefab) => prefab.GetComponentsInChildren<MeshRenderer>()[0].bounds.size.z;

        /// <summary>
        /// Delegates to EnvironmentSaver, which stores positions relative to the FlyView origin.
        /// </summary>
        public void Save() => _saver.Save(_objects);
        
        /// <summary>
        /// Instantiates an object for each stored value that has none yet. Entries whose prefab
        /// name is not in _prefabs stay without an object.
        /// </summary>
        private void GenerateAfterLoad()
        {
            foreach (var value in _objects)
            {
                // Entries that already have an instance, such as those just created by CreateObj,
                // are left alone.
                if (value.Object != null)
                    continue;
                for (int i = 0; i < _prefabs.Count; i++)
                {
                    if (_prefabs[i] == value.PrefabName)
                    {
                        var prefab = Resources.Load<GameObject>("Prefab/Environment/" + _prefabs[i]);
                        // The instance is placed at the stored position exactly as saved, with a
                        // uniform scale built from the single stored float and a rotation about y
                        // only.
                        value.Object = GameObject.Instantiate(prefab);
                        value.Object.transform.position = value.Position;
                        value.Object.transform.localScale = Vector3.one * value.Scale;
                        value.Object.transform.rotation = Quaternion.Euler(0, value.Angle, 0);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Instantiates the prefab at a fixed height of 0.3, not at the ray hit height, with
        /// uniform scale and a yaw only. It records the instance in _objects before returning, so
        /// callers can find its EnvironmentValue by Object. PrefabName comes from prefab.name,
        /// which GenerateAfterLoad later matches against _prefabs.
        /// </summary>
        private GameObject CreateObj(GameObject prefab, float x, float z, float randomScale, float randomRotate)
        {
            var position = new Vector3 {x = x, y = 0.3f, z = z};
            var scale = new Vector3 {x = randomScale, y = randomScale, z = randomScale};
            var rotate = Quaternion.Euler(0, randomRotate, 0);
            var go = GameObject.Instantiate(prefab);
            go.transform.position = position;
            go.transform.localScale = scale;
            go.transform.rotation = rotate;

            _objects.Add(new EnvironmentValue
            {
                PrefabName = prefab.name,
                Position = position,
                Scale = randomScale,
                Angle = randomRotate,
                Object = go
            });

            return go;
        }
        
        /// <summary>
        /// Computes toX = EnvironmentXThreshold + currentTile * EnvironmentFarXThreshold. Example:
        /// a threshold of 40, a far threshold of 20 and tile 3 give toX = 100. That removes every
        /// object with x below 90, then adds a row at x = 100.
        /// </summary>
        public void Regenerate(int currentTile)
        {
            float add = currentTile * _settings.EnvironmentFarXThreshold;
            float toX = _settings.EnvironmentXThreshold + add;
            Debug.Log("Currentile: " + currentTile + " toX: " + toX);
            DestroyUnnecessary(toX);
            GenerateNewRow(toX);
        }

        private void DestroyUnnecessary(float toX)
        {
            for (var i = 0; i < _objects.Count; i++)
            {
                // Objects more than 10 units behind toX are destroyed and dropped from the list.
                // The index steps back after RemoveAt so that the element sliding into slot i is
                // checked too.
                if (_objects[i].Position.x < toX - 10f)
                {
                    var vo = _objects[i];
                    GameObject.Destroy(vo.Object);
                    _objects.RemoveAt(i);
                    i--;
                }
            }
        }
        
        /// <summary>
        /// Removes every entry whose instance is in forDestroy, destroying the GameObject before
        /// dropping the entry. Each entry scans all of forDestroy, so the cost grows with both list
        /// sizes, and the i-- keeps the walk from skipping the next element.
        /// </summary>
        public void Destroy(List<GameObject> forDestroy)
        {
            for (var i = 0; i < _objects.Count; i++)
            {
                if (forDestroy.Any(x => x == _objects[i].Object))
                {
                    var vo = _objects[i];
                    GameObject.Destroy(vo.Object);
                    _objects.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Casts one ray every 2 units of z from 0 to 298, 150 in all, at x = toX. It places
        /// objects at suitable hits using the same steepness, yaw and scale rules as the first
        /// scan.
        /// </summary>
        private void GenerateNewRow(float toX)
        {
            var addObjects = new List<EnvironmentValue>();
            for (int z = 0; z < 300; z+=2)
            {
                var point = new RaycastHit();
                var ray = new Ray(new Vector3(toX, 50, z), Vector3.down);

                bool raycast = UnityEngine.Physics.Raycast(ray, out var point1, 110f, LayerMask.GetMask("Ground"));

                if (raycast == false || Single.IsNaN(point1.point.x))
                {
                    continue;
                }

                point = point1;

                if (!(_settings.NeedPointDensityEnvironment[Random.Range(0,1)] >= _settings.NeedPointDensityEnvironment[0]))
                    continue;
                
                if (point.normal.x > 0.7f || point.normal.z > 0.7f)
                    continue;

                    
                float rotate = Random.Range(-30f, 30f);
                float randomScale = Random.Range(0.8f, 1.3f);

                // The prefab is chosen again for each accepted hit, not once per row.
                var prefabName = _prefabs[UnityEngine.Random.Range(0, _prefabs.Count)];
                var prefab = Resources.Load<GameObject>("Prefab/Environment/" + prefabName);
                // Both passes call CreateObj with the same prefab, point, scale and yaw, so each
                // accepted hit yields two instances that CreateObj has already recorded in
                // _objects.
                for (int sc = 0; sc < 2; sc++)
                {
                    var x = point.point.x;
                    
                    var obj = CreateObj(prefab, x, point.point.z, randomScale, rotate);
                    if(addObjects.FindAll(value => value.Object.transform.root.position.x == toX).Count >0)
                        continue;
                    addObjects.Add(_objects.Find(value => value.Object == obj));
                }
            }

            _objects.AddRange(addObjects);
        }

        /// <summary>
        /// GameObject.Find only sees active objects, so an active object named Ground with at least
        /// one child must exist when FirstGeneration runs.
        /// </summary>
        private Transform GetView()
        {
            return GameObject.Find("Ground").transform.GetChild(0);
        }
    }
}
