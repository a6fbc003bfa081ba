/*
 * Holds the game's process-wide state as public static fields: sound, music and joystick switches,
 * coin, score and level counters, social-profile and friend data, and localized interface text.
 * The class declares no methods, so other code reads and writes these fields directly, and each
 * reader sees the last value written. Static initializers fill the arrays once, when the class is
 * first touched, and the values then last for the rest of the process, across Unity scene loads.
 * In most text arrays the six entries run Russian, English, German, Spanish, French, Italian, so
 * one language index picks the same language from each array.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

/// <summary>
/// Global is not static and does not derive from MonoBehaviour. It can be created with new, but it
/// cannot be added to a GameObject as a component. Every member except music belongs to the type
/// and is reached as Global.name without an instance.
/// </summary>
public class Global
{
    /// <summary>
    /// music is the only instance field. Each Global object carries its own clip reference, which
    /// is null until it is assigned, and it cannot be read as Global.music.
    /// </summary>
    public AudioClip music;
	/// <summary>
	/// sound_onoff and music_onoff both start true, so a new process begins with sound and music
	/// enabled. Because they are static, a change made in one scene is still in effect after the
	/// next scene loads.
	/// </summary>
	public static bool sound_onoff = true;
	public static bool music_onoff = true;
    /// <summary>
    /// jostick_onoff keeps its spelling as written and also starts true.
    /// </summary>
    public static bool jostick_onoff = true;

    /// <summary>
    /// The coin and score counters are plain ints starting at zero. In C#'s default unchecked
    /// context, adding past int.MaxValue (2147483647) wraps silently to a negative number instead
    /// of throwing.
    /// </summary>
    public static int num_monet = 0;
    public static int num_score = 0;
    public static int num_bunny = 0; //Кролики
    /// <summary>
    /// max_bunny starts at zero like num_bunny. Nothing in this class keeps num_bunny at or below
    /// it, so any such limit must be enforced by the code that changes them.
    /// </summary>
    public static int max_bunny = 0;

    /// <summary>
    /// dead_player starts false. Being static, it keeps whatever value was last set when a new
    /// scene loads, unless some code resets it.
    /// </summary>
    public static bool dead_player = false;

	/// <summary>
	/// The three profile strings have no initializer, so they are null until assigned. Passing null
	/// to string.Format as an argument, or concatenating it, yields empty text rather than an
	/// exception.
	/// </summary>
	public static string vk_name;
	public static string vk_id;
	public static string vk_photo;
	/// <summary>
	/// visits starts at zero and has no upper limit here.
	/// </summary>
	public static int visits = 0;
	/// <summary>
	/// star_send starts false, while score_refresh below starts true. The two flags are independent
	/// fields and are not linked by this class.
	/// </summary>
	public static bool star_send = false;// Изменился рейтинг/результат.

	public static bool score_refresh = true;
    /*Тексты*/
    public static string str_next = "Еще";
    /// <summary>
    /// The labels from here to str_nawall are plain Russian text with no language variants and no
    /// placeholders.
    /// </summary>
    public static string str_back = "Назад";
	public static string str_close = "Закрыть";
	public static string str_shop = "ПОДАРКИ";
	/// <summary>
	/// {0} is filled by string.Format. For example, string.Format(str_shop_money, 25) ends in
	/// "(25)" after the fixed label.
	/// </summary>
	public static string str_shop_money = "ПОДАРКИ - У Вас монет ({0})";
	/// <summary>
	/// Takes the same single {0} argument as str_shop_money. The two strings differ only in their
	/// message.
	/// </summary>
	public static string str_shop_moneyno = "ПОДАРКИ - У Вас нехватает монет ({0}), для подарка.";
	public static string str_shop_frends_priz = "Выберите Друга, кому желаете сделать подарок.";
	public static string str_shop_sebepodarok = "СДЕЛАТЬ СЕБЕ ПОДАРОК";
	public static string str_priglasit = "Пригласить";
	public static string str_nawall = "На стену";
	/// <summary>
	/// str_test has no initializer and stays null until assigned. str_num below starts at 0.
	/// </summary>
	public static string str_test;//Тестовая строка
	public static int str_num;//Счетчик
    /// <summary>
    /// str_bay has one {0} slot for a price, so string.Format(str_bay, 150) produces the label with
    /// "(150)" in the parentheses.
    /// </summary>
    public static string str_bay = "ЦЕНА ({0})";
	/// <summary>
	/// The column headings are aligned only by runs of spaces inside one string. Lengthening or
	/// shortening a heading shifts every column after it.
	/// </summary>
	public static string str_windows = "ТОП             ИМЯ                 МОНЕТ            ОЧКОВ";
    /// <summary>
    /// str_send1 takes one {0} argument, the record value, inserted into otherwise fixed text.
    /// </summary>
    public static string str_send1 = "Мой Рекод в игре Приключения Литл Пони {0}. Вы сможете стать лучше меня? Играйте тут: vk.com/appYOUR_APP_ID";
	/// <summary>
	/// Unlike its neighbours, str_send2 holds JavaScript source calling window.open with a URL and
	/// a window title, not display text.
	/// </summary>
	public static string str_send2 = "window.open('http://games.example/igry-poni/','игры дружба это чудо мой маленький пони')";
	/// <summary>
	/// str_send3 and str_send4 contain no placeholders.
	/// </summary>
	public static string str_send3 = "Игра Литл Пони приключения Пинки Пай. Другие игры Дружба это Чудо тут: http://games.example/igry-poni/";
	public static string str_send4 = "Мой скромный Подарок для тебя. Жду ответный подарок: vk.com/appYOUR_APP_ID";

	/// <summary>
	/// The three friend arrays share a size of 1024, so one index is valid in all of them. Slots
	/// start null, and any index of 1024 or more throws IndexOutOfRangeException.
	/// </summary>
	public static string[] frends_id = new string[1024];
	public static string[] frends_foto = new string[1024];
	public static string[] frends_name = new string[1024];
	/// <summary>
	/// frends_num starts at 0. No code in this class limits it to the 1024 array size.
	/// </summary>
	public static int frends_num;
    /// <summary>
    /// The two control arrays both have five slots. The flags start false and the object references
    /// start null, so a slot must be filled before it is used.
    /// </summary>
    public static bool[] androd_control = new bool[5];
    public static GameObject[] androd_control_object = new GameObject[5];
    /// <summary>
    /// match3game is null until something assigns it.
    /// </summary>
    public static GameObject match3game;
    public static int livel =0;
    public static int star_level = 0;
    /// <summary>
    /// The int type does not restrict the value to the documented 1 or 2. Any other number is
    /// stored as is.
    /// </summary>
    public static int select_arcadelogicgame = 1; // select mode 1-arcade 2-logic
    /// <summary>
    /// type_game and typeGame (further down) are separate fields with different defaults, 1 and 7.
    /// Setting one leaves the other unchanged.
    /// </summary>
    public static int type_game = 1; //1-pinki, 2-rarity, 3-fluttershy
    public static int score_all_game = 0;
	/// <summary>
	/// select_level starts at 0 while open_level starts at 1, so the two defaults differ by one.
	/// </summary>
	public static int select_level = 0;//номер выбранного уровня
    public static int open_level = 1; // Только открытые уровни можно запустить
    /// <summary>
    /// The upgrade arrays hold 8 and 16 zero-filled slots. Valid indexes are 0–7 and 0–15.
    /// </summary>
    public static int[] upgrade_game = new int[8];// Улучшения
    public static int[] upgrade_add_game = new int[16];// Доп улучшения
    /// <summary>
    /// mineral_game has nine zero-filled slots, the same count as the mineral1 to mineral9 name
    /// arrays declared below.
    /// </summary>
    public static int[] mineral_game = new int[9]; // Минералы (ресурсы)
    /// <summary>
    /// The per-level arrays hold 12 entries each, indexes 0–11, all zero at start. Index 12 or
    /// above throws IndexOutOfRangeException.
    /// </summary>
    public static int[] num_star_level = new int[12];// Кол-во зведочек на каждом уровне
    public static int[] num_score_level = new int[12];// Кол-во очков на каждом уровне
    //переменные с текстом для выбора языка и перевода
    public static string[] str_inter_lider = new string[]
    {
       "лидер","Leader","Führer","líder","leader","leader"
    };
    /// <summary>
    /// Six entries in the shared language order, though several positions repeat the English word
    /// "Rating".
    /// </summary>
    public static string[] str_lider = new string[]
    {
       "Рейтинг","Rating","Rating","Rating","La cote","Rating"
    };

    /// <summary>
    /// str_name_score holds only three entries, so indexes 3–5 throw IndexOutOfRangeException. Each
    /// entry takes {0} for a name and {1} for a score, with "\n" splitting them onto two lines. For
    /// example, string.Format(str_name_score[1], "Player", 120) gives "Player " on one line and "
    /// score: 120" on the next.
    /// </summary>
    public static string[] str_name_score = new string[]
    {
       "{0} \n очков: {1}","{0} \n score: {1}","{0} \n score: {1}"
    };
    /// <summary>
    /// str_alert has six entries, one per language position.
    /// </summary>
    public static string[] str_alert = new string[]
    {
       "Сообщение","Alert","Alert","Alert","Alert","Alert"
    };
    /// <summary>
    /// The six entries are split across two source lines, but the array is still read in order,
    /// with the Spanish entry at index 3.
    /// </summary>
    public static string[] str_you_sure = new string[]
    {
       "Вы уверены, что хотите выйти из игры?","Are you sure you want to quit the game?","Are you sure you want to quit the game?",
       "Seguro que deseas abandonar el juego?","Etes-vous sûr de vouloir quitter le jeu?","Sei sicuro di voler uscire dal gioco?"
    };
    /// <summary>
    /// str_quit and str_return form the answer pair for str_you_sure. All three share a language
    /// index, so index 0 gives the Russian question, yes and no.
    /// </summary>
    public static string[] str_quit = new string[]
    {
        "Да","Quit","Quit","Sí","Oui","Sí"
    };
    public static string[] str_return = new string[]
    {
       "Нет","Return","Return","Return","Return","Return"
    };
    /// <summary>
    /// str_start has six entries, one per language position.
    /// </summary>
    public static string[] str_start = new string[] 
    {
        "СТАРТ", "PLAY", "START", "INICIO", "START", "INIZIO"
    };

    /// <summary>
    /// social_game starts at 0, which is none of the codes listed beside it.
    /// </summary>
    public static int social_game = 0; //1- odnoklasniki , 2- vkontakte, 3- mail
    /// <summary>
    /// Select_Language starts at 0, which in the shared order selects the Russian entry of each
    /// six-entry array.
    /// </summary>
    public static int Select_Language = 0; // Выбранный язык
    /// <summary>
    /// icon_game starts at 0, the first of the listed avatar styles.
    /// </summary>
    public static int icon_game = 0; // выбранный тип отображения аватара (0 - пинки, 1 - рарити, 2 - флаттершай, 3 - плис)
    /// <summary>
    /// level_active starts at -1, below any valid array index, so using it as an index before it is
    /// set throws IndexOutOfRangeException.
    /// </summary>
    public static int level_active = -1; // открытые уровни
    /// <summary>
    /// pod_level starts at 0.
    /// </summary>
    public static int pod_level = 0; // открытые уровни
    /// <summary>
    /// typeGame starts at 7, the last of the listed types.
    /// </summary>
    public static int typeGame = 7; // 1-данж, 2-метро, 3-лабиринт, 4-подорожник, 5-паровозик, 6-пузырьки, 7-тетрис/похожка
    //переменные с текстом
    public static string[] text_bonusbase = new string[]
    {
       "Дешевле от Базы","Bonus Base","Bonus Basis","Base Bonus","base de Boni","bonus Base"
    };
    /// <summary>
    /// From here on, each interface-text array keeps the six-language order. Adding a language
    /// means appending one entry to every array.
    /// </summary>
    public static string[] text_upgradebase = new string[]
    {
       "Улучшить Базу","Upgrade Base","Upgrade Basis","Upgrade Base","Upgrade Base","Upgrade Base"
    };
    /// <summary>
    /// This array's six entries are spread over two source lines, which does not change their
    /// indexes.
    /// </summary>
    public static string[] text_upgradecost = new string[]
    {
        "цена улучшений и оружия", "cost items - weapons", "Kostenpositionen - Waffen", "partidas de costes - Armas",
        "éléments de coûts - Armes", "voci di costo - armi"
    };
    /// <summary>
    /// text_newrecord and text_record each hold six entries in the shared order.
    /// </summary>
    public static string[] text_newrecord = new string[]
    {
       "новый рекорд","new record","neuer Rekord","nuevo récord","nouveau record","nuovo record"
    };
    public static string[] text_record = new string[]
    {
       "рекорд","record","Rekord","récord","record","record"
    };
    public static string[] text_victory = new string[]
    {
       "победа","victory","Sieg","victoria","victoire","vittoria"
    };
    public static string[] text_glubina = new string[]
    {
       "Глубина","depth","Tiefe","depth","depth","depth"
    };
    /// <summary>
    /// The exclamation mark is part of each stored string, so code reading these arrays adds no
    /// punctuation.
    /// </summary>
    public static string[] text_full = new string[]
    {
       "Полный!","Full!","Vollständige!","Completo!","Complet!","Completo!"
    };
    public static string[] text_lowenergy = new string[]
    {
       "Мало Энергии!","LOW ENERGY!","WENIG ENERGIE!","ENERGÍA BAJA!","BATTERIE FAIBLE!","BASSA ENERGIA!"
    };
    public static string[] text_control = new string[]
    {
       "Управление Аватаром","Control Avatar","Steuer Avatar","Avatar de Control","contrôle Avatar","controllo Avatar"
    };
    /// <summary>
    /// The nine mineral arrays, mineral1 to mineral9, each give one mineral's name in the six
    /// language positions.
    /// </summary>
    public static string[] mineral1 = new string[]
    {
       "Паладий","Palladium","Palladium","Palladium","palladium","palladio"
    };
    public static string[] mineral2 = new string[]
    {
        "Золото","Gold","Gold","oro","or","oro"
    };
    public static string[] mineral3 = new string[]
    {
        "Платина","Platinum","Platinum","Platinum","platine","Platinum"
    };
    public static string[] mineral4 = new string[]
    {
        "Родий","rhodium","Rhodium","rodio","rhodium","rodio"
    };
    public static string[] mineral5 = new string[]
    {
        "Бесцветный Алмаз","Colorless Diamond","farblosen Diamanten","Incoloro diamante","incolore diamant","incolore diamante"
    };
    public static string[] mineral6 = new string[]
    {
        "Зеленый Жадеит","Green Jade","grün-Jade","verde Jade","vert Jade","giada verde"
    };
    public static string[] mineral7 = new string[]
    {
        "Грандидьерит","Grandidier","Grandidier","Grandidier","Grandidier","Grandidier"
    };
    public static string[] mineral8 = new string[]
    {
        "Красный Алмаз","Red Diamond","Red Diamond","Red Diamond","Red Diamond","Red Diamond"
    };
    /// <summary>
    /// mineral9 is the last of the nine arrays, matching the nine slots of mineral_game.
    /// </summary>
    public static string[] mineral9 = new string[]
    {
        "Гелий-3","Helium-3","Helium-3","El helio-3","Hélium-3","Elio-3"
    };
    /// <summary>
    /// The txt_ labels here are single words or short phrases with no placeholders.
    /// </summary>
    public static string[] txt_energy = new string[]
    {
       "Энергия","Energy","Kraft","Energía","énergie","energia"
    };
    public static string[] txt_status = new string[]
    {
       "Статус","Status","Status","Estado","statut","stato"
    };
    public static string[] txt_storge = new string[]
    {
       "Склад","Storage","Lagerung","Almacén","Storazhe","Storazhe"
    };
    /// <summary>
    /// The dialog_ labels from here down hold text for one dialog element each, in the shared
    /// language order.
    /// </summary>
    public static string[] dialog_cat_shop = new string[]
    {
       "магазин","store","Speicher","tienda","magasin","negozio"
    };
    public static string[] dialog_record = new string[]
    {
       "рекорд","record","Rekord","récord","record","record"
    };
    public static string[] dialog_new_record = new string[]
    {
       "новый рекорд!","new record!","neuer Rekord!","nuevo récord!","nouveau record!","nuovo record!"
    };
    /// <summary>
    /// dialog_level takes one {0} argument. For example, string.Format(dialog_level[2], 3) gives
    /// "Level: 3".
    /// </summary>
    public static string[] dialog_level = new string[]
    {
       "Уровень: {0}","Level: {0}","Level: {0}","Nivel: {0}","Niveau: {0}","Livello: {0}"
    };
    public static string[] dialog_defeat = new string[]
    {
       "Поражение","defeat","Niederlage","Derrota","défaite","sconfitta"
    };
    public static string[] dialog_play = new string[]
    {
       "ИГРА","PLAY","PLAY","JUEGO","JOUER","GIOCA"
    };
    public static string[] dialog_arcade = new string[]
    {
       "АРКАДА","ARCADE","ARCADE","ARCADE","ARCADE","ARCADE"
    };
    public static string[] dialog_logic = new string[]
    {
       "логика","logic","Logik","lógica","logique","logica"
    };
    public static string[] dialog_podarok = new string[]
    {
       "Подарок","Gift","Geschenk","Regalo","don","dono"
    };
    public static string[] dialog_victory = new string[]
    {
       "Победа","Victory","Sieg","Victoria","Victoire","Vittoria"
    };
    public static string[] dialog_maps = new string[]
    {
       "Карта","Map","Karte","Mapa","carte","mappa"
    };
    /// <summary>
    /// dialog_combo puts the multiplier after a literal "x", so string.Format(dialog_combo[0], 4)
    /// ends in "x4".
    /// </summary>
    public static string[] dialog_combo = new string[]
    {
       "Комбо: x{0}","Combo: x{0}","Combo: x{0}","Combo: x{0}","Combo: x{0}","Combo: x{0}"
    };
    public static string[] dialog_bay = new string[]
    {
       "Купить","Buy","kaufen","compra","acheter","Buy"
    };
    public static string[] dialog_upgrade = new string[]
    {
       "Улучшить","Upgrade","Upgrade","Upgrade","Upgrade","Upgrade"
    };
    public static string[] dialog_item = new string[]
    {
       "Предметы","Items","item","Artículos","articles","Elementi"
    };
    public static string[] dialog_ufoloot = new string[]
    {
       "Остатки НЛО","UFO Remains","UFO Remains","Restos de ovnis","vestiges d'OVNI","Resti UFO"
    };
    /// <summary>
    /// txt_mineral_report is a heading; its entries differ in letter case between languages.
    /// </summary>
    public static string[] txt_mineral_report = new string[]
    {
       "ДОБЫТЫЕ РЕСУРСЫ","MINERAL REPORT","MINERALBERICHT","INFORME DE MINERALES","ressources extraites","risorse estratte"
    };
    public static string[] txt_total = new string[]
    {
       "Всего","Total","Gesamt","cantidad","Le total","Totale"
    };
    public static string[] txt_type = new string[]
    {
       "Тип","type","typ","escribe","type","tipo"
    };
    public static string[] txt_cost = new string[]
    {
       "стоимость","cost","Kosten","costo","Coût","costo"
    };
    public static string[] txt_weapon = new string[]
    {
       "Оружия","weapons","Bewaffnung","armas","armes","Armi"
    };
    public static string[] txt_items = new string[]
    {
       "Предметы","items","Artikel","artículos","articles","elementi"
    };
    public static string[] txt_level = new string[]
    {
       "Уровень","Level","Niveau","nivel","niveau","livello"
    };
    /// <summary>
    /// txt_no_money and txt_no_slot are short refusal messages in the shared order.
    /// </summary>
    public static string[] txt_no_money = new string[]
    {
       "Нет денег","No money","Kein Geld","No hay dinero","Pas d'argent","Niente soldi"
    };
    public static string[] txt_no_slot = new string[]
    {
       "Слот занят","slot busy","Slot besetzt","ranura ocupados","fente occupés","Slot occupato"
    };
    public static string[] txt_artefact = new string[]
    {
       "артефакт","artifact","Artefakt","artefacto","artefact","artefatto"
    };
    /// <summary>
    /// The *_info arrays hold long descriptions, one per language position. Each entry is a single
    /// string, so line breaks come only from the code or text component that displays it.
    /// </summary>
    public static string[] txt_electic_info = new string[]
    {
       "Электрический генератор - это устройство, в котором неэлектрические виды энергии преобразуются в электрическую энергию. Увеличивает производительность аватара.",
       "Electric generator - a device wherein the non-electrical forms of energy converted into electrical energy. Boosts avatar.",
       "Elektrogenerator - ein Gerät, bei dem die nicht-elektrische Energieformen in elektrische Energie umgewandelt wird. Steigert Avatar.",
       "Generador eléctrico - un dispositivo en el que las formas no eléctricas de la energía convierten en energía eléctrica. Aumenta avatar.",
       "Générateur électrique - un dispositif dans lequel les formes non électriques de l'énergie convertie en énergie électrique. Stimule avatar.",
       "Generatore elettrico - un dispositivo in cui le forme non elettrici di energia convertita in energia elettrica. Aumenta avatar."
    };
    public static string[] txt_storage_info = new string[]
    {
       "Склад - увеличивает вместительность аватара. Позволяет, уместить больше ресурсов в аватаре и меньше раз возвращаться на базу.",
       "Storage - increases the capacity of the avatar. Lets instead of more resources as an avatar and less time to return to base.",
       "Lagerung - erhöht die Kapazität des Avatars. Hier können anstelle von mehr Ressourcen als Avatar und weniger Zeit, um auf Basis zurückkehren.",
       "Geymsla - eykur getu avatar. Lets stað fleiri úrræði sem Avatar og minni tíma til að fara aftur til stöð.",
       "Stockage - augmente la capacité de l'avatar. Permet au lieu de plus de ressources comme un avatar et moins de temps pour revenir à la base.",
       "Stoccaggio - aumenta la capacità del avatar. Consente invece di maggiori risorse, come un avatar e meno tempo per rientrare alla base."
    };
    public static string[] txt_speed_info = new string[]
    {
       "Скорость - позволяет перемещаться аватару быстрее.","Speed - allows you to move an avatar faster.","Speed - ermöglicht es Ihnen, ein Avatar schneller bewegen.",
       "Velocidad - le permite mover un avatar más rápido.","Vitesse - vous permet de déplacer un avatar plus rapide.","Velocità - consente di spostare un avatar più veloce."
    };
    public static string[] txt_depth_info = new string[]
    {
       "Глубиномер - предназначенная для определения глубины погружения. Используется для определения глубины, на которой находится аватар в настоящее время. ",
       "Depth - for determining the depth of immersion. Used to determine the depth at which the avatar is currently in, and the maximum depth.",
       "Tiefe - zur Bestimmung der Eintauchtiefe. Verwendet, um die Tiefe, in der der Avatar ist aktuell, und die maximale Tiefe zu bestimmen.",
       "Profundidad - para la determinación de la profundidad de inmersión. Se utiliza para determinar la profundidad a la que el avatar se encuentra actualmente en, y la profundidad máxima.",
       "Profondeur - pour déterminer la profondeur d'immersion. Utilisé pour déterminer la profondeur à laquelle l'avatar est actuellement, et de la profondeur maximale.",
       "Profondità - per la determinazione della profondità di immersione. Viene utilizzato per determinare la profondità alla quale l'avatar è attualmente in, e la profondità massima."
    };
    /// <summary>
    /// txt_laser_info, txt_plazma_info and txt_roket_info describe three weapon kinds, each in six
    /// entries.
    /// </summary>
    public static string[] txt_laser_info = new string[]
    {
       "Лазерное оружие - оружие, использующее в качестве поражающего средства лазерный луч. Источником энергии, является генератор аватара. ",
       "Laser weapons - weapons, using as means of striking the laser beam. The source of power is a generator avatar.",
       "Laserwaffen - Waffen, mit wie mittels Anschlagen des Laserstrahls. Die Energiequelle ist ein Generator Avatar.",
       "Armas láser - armas, utilizando como medio de golpear el haz de láser. La fuente de poder es un avatar generador.",
       "Les armes laser - armes, en utilisant comme moyens de frapper le faisceau laser. La source d'énergie est un avatar du générateur.",
       "Armi laser - armi, utilizzando come mezzo di colpire il fascio laser. La sorgente di energia è un generatore avatar."
    };
    public static string[] txt_plazma_info = new string[]
    {
       "Плазменный Луч - мощное энергетическое оружие, второе поколение лазерной системы. Дальность стрельбы, меньше чем у лазеря.  ",
       "Plasma Beam - a powerful energy weapon, the second generation of the laser system. Range, less than that of the laser.",
       "Plasmastrahl - ein leistungsfähiges Energiewaffe, die zweite Generation des Lasersystems. Bereich, kleiner als die des Lasers ist.",
       "Plasma Beam - un arma poderosa energía, la segunda generación del sistema de láser. Range, menor que la del láser.",
       "Faisceau Plasma - une arme puissante énergie, la deuxième génération du système de laser. Gamme, inférieure à celle du laser.",
       "Plasma Trave - una potente arma di energia, la seconda generazione del sistema laser. Range, inferiore a quella del laser."
    };
    public static string[] txt_roket_info = new string[]
    {
       "Ракета - применяется для поражения удаленных целей. Несмотря, что класс оружия, считается устаревшим, по мощности урона, в несколько раз эффективней лазерных и плазменых систем.",
       "Rocket - used to hit distant targets. In spite of that class of weapons is considered obsolete, power loss, several times the efficiency of laser and plasma systems.",
       "Rocket - verwendet, um entfernte Ziele zu treffen. Trotz dieser Klasse von Waffen wird als veraltet angesehen, Verlustleistung, mehrmals die Effizienz der Laser- und Plasmasysteme.",
       "Rocket - se utiliza para alcanzar objetivos distantes. A pesar de que clase de armas se considera obsoleto, pérdida de potencia, varias veces la eficiencia de los sistemas de láser y de plasma.",
       "Rocket - utilisé pour frapper des cibles éloignées. En dépit de cette catégorie d'armes est considéré comme obsolète, perte de puissance, plusieurs fois l'efficacité des systèmes laser et plasma.",
       "Rocket - usato per colpire bersagli distanti. Nonostante tale classe di armi è considerato obsoleto, perdita di potenza, più volte l'efficienza dei sistemi laser e plasma."
    };
    /*enigeri texts*/
    public static string[] str_txthel1 = new string[]
    {
       "2016 год. земляне продолжают делить ресурсы на земле. Тем временем инопланетяне добывают полезные минералы на луне. Управляйте роботом аватаром и добывайте минералы.",
	   "2016. earthlings continue to share resources on the ground. Meanwhile, aliens extract minerals on the moon. Control the robot and mining minerals.",
	   "2016. Erdenbürger weiterhin Ressourcen auf der Erde zu teilen. Inzwischen Aliens extrahieren Mineralien auf dem Mond. Kontrollieren Sie die Roboter und Bergbau Mineralien.",
	   "2016. los terrícolas continúan compartir recursos en el suelo. Mientras tanto, los extranjeros extraer minerales en la Luna. Controlar los minerales del robot y de la minería.",
	   "2016. les terriens continuent à partager des ressources sur le terrain. Pendant ce temps, les étrangers extraire les minéraux sur la lune. Contrôler le robot et minières minéraux.",
	   "2016. terrestri continuano a condividere le risorse sul terreno. Nel frattempo, gli alieni estraggono minerali sulla luna. Controllare il robot e minerario minerali."
    };
    /// <summary>
    /// The str_txthel arrays, numbered 1 to 6, hold successive help messages. Each is a separate
    /// six-entry array, not one indexed list.
    /// </summary>
    public static string[] str_txthel2 = new string[]
    {
       "Чтобы, модернизировать аватара, зайдите в базу. Подойдите к дверям и нажмите вверх. Добывайте ресурсы и продавайте на базе.",
	   "To modernize avatar, go to the base. Walk up to the door and press up. Collect resources and sell based.",
	   "Um avatar modernisieren, gehen Sie zu der Basis. Gehen Sie auf die Tür und drücken Sie auf. ",
	   "Modernizar avatar, ir a la base. Caminar hasta la puerta y presione hacia arriba. Reunir los recursos y vender en función.",
	   "Pour moderniser avatar, aller à la base. Marchez jusqu'à la porte et appuyez sur Haut. Collecter des ressources et de vendre en fonction.",
	   "Modernizzare avatar, andare alla base. A piedi fino alla porta e premere su. Raccogliere risorse e vendere in base."
    };
    public static string[] str_txthel3 = new string[]
    {
       "Это индикатор энергии. Энергия восстанавливается, автоматически.",
	   "This light energy. Energy is recovered automatically.",
	   "Diese Lichtenergie. Energie wird automatisch wiederhergestellt.",
	   "Esta energía de la luz. La energía se recupera automáticamente.",
	   "Cette énergie lumineuse. L'énergie est récupérée automatiquement.",
	   "Questa energia luminosa. L'energia viene recuperata automaticamente."
    };
    public static string[] str_txthel4 = new string[]
    {
       "Это индикатор вместимости аватара. Когда аватар наполнен, продавайте ресурсы на базе. ",
	   "It is an indicator of capacity avatar. When it is filled, sell on the basis of resources.",
	   "Es ist ein Indikator der Fähigkeit Avatar. Wenn ein Avatar gefüllt ist, verkaufen, auf der Grundlage der Ressourcen.",
	   "Es un indicador de la capacidad de avatar. Cuando se llena un avatar, vender, sobre la base de los recursos.",
	   "Il est un indicateur de la capacité avatar. Quand un avatar est rempli, vendre sur la base des ressources.",
	   "È un indicatore della capacità avatar. Quando un avatar è riempito, vendere sulla base delle risorse."
    };
    /// <summary>
    /// str_txthel5 has no placeholder, so the picture it mentions must be shown by other means.
    /// </summary>
    public static string[] str_txthel5 = new string[]
    {
       "Чтобы пройти уровень, найдите все артефакты, как на картинке.",
	   "To complete a level, get all the artifacts, as in the picture.",
	   "Um einen Level zu beenden, musst du alle Artefakte, wie auf dem Bild.",
	   "Para completar un nivel, obtener todos los artefactos, como en la imagen.",
	   "Pour terminer un niveau, obtenir tous les objets, comme dans l'image.",
	   "Per completare un livello, ottenere tutti i manufatti, come nella foto."
    };
    public static string[] str_txthel6 = new string[]
    {
       "Выполняйте квесты и зарабатывайте. Желаем удачи, надеемся вы будите лучше наших конкурентов.",
	   "Do quests and earn. Good luck, hope you'll better than our competitors.",
	   "Haben Quests und verdienen. Viel Glück, hoffen, dass Sie besser als unsere Wettbewerber.",
	   "Hacer misiones y ganar. Buena suerte, espero que te mejores que nuestros competidores.",
	   "Faites des quêtes et gagner. Bonne chance, espérons que vous serez mieux que nos concurrents.",
	   "Fare missioni e guadagnare. Buona fortuna, spero che tu meglio dei nostri concorrenti."
    };

    /// <summary>
    /// The three avatar arrays, str_txtavatar0 to 2, describe successive avatar versions. The digit
    /// in each name is part of the field name, not an index into it.
    /// </summary>
    public static string[] str_txtavatar0 = new string[]
    {
       "Стандартный Аватар V1 - бесплатный робот копатель, доступен всем кто желает добывать полезные ископаемые. Содержит все необходимое для комфортной добычи ресурсов. ",
       "Avatar Standard V1 - free robot digger, available to all who wish to extract minerals. It contains everything you need for a comfortable resource extraction.",
       "Avatar Standard-V1 - kostenlos Roboterbagger, zur Verfügung, um alle, die Mineralstoffe zu extrahieren möchten. Es enthält alles, was Sie für einen komfortablen Rohstoffförderung müssen.",
       "Avatar Estándar V1 - excavadora robot libre, disponible para todos los que deseen extraer minerales. Contiene todo lo necesario para una extracción cómoda de recursos.",
       "Avatar standard V1 - Robot gratuitement pelle, à la disposition de tous ceux qui souhaitent extraire les minéraux. ",
       "Avatar standard V1 - robot gratis scavatrice, a disposizione di tutti coloro che desiderano estrarre minerali. "
    };
    public static string[] str_txtavatar1 = new string[]
    {
       "Аватар V2 - Добавлены два слота для снаряжения. За счет облегченного шасси, способен быстрее передвигаться.",
       "Avatar V2 - Added two slots for equipment. Due to the lightweight chassis is able to move more quickly.",
       "Avatar V2 - Hinzugefügt zwei Steckplätze für Ausrüstung. Aufgrund der Leichtbau-Chassis ist in der Lage, schneller zu bewegen.",
       "Avatar V2 - Añadido dos ranuras para el equipo. Debido al ligero chasis es capaz de moverse con mayor rapidez.",
       "Avatar V2 - Ajout de deux emplacements pour l'équipement. En raison de la légère châssis est capable de se déplacer plus rapidement.",
       "Avatar V2 - Aggiunte due slot per attrezzature. Grazie al telaio leggero è in grado di muoversi più velocemente."
    };
    public static string[] str_txtavatar2 = new string[]
    {
       "Аватар V3 - Число слотов, оборудования увеличено на 2, в сравнение с V2. Высокотехнологичная обшивка, позволяет быстрее двигаться и уменьшает наносимый урон на 10%.",
       "Avatar V3 - number of slots, the equipment is increased by 2 in comparison with V2. The high-tech lining, makes it easier to move and reduces the damage done on 10%.",
       "Avatar V3 - Anzahl der Steckplätze wird die Ausrüstung von 2 im Vergleich zu V2 erhöht. Die High-Tech-Innenfutter, macht es leichter zu bewegen und reduziert den Schaden angerichtet 10%.",
       "Avatar V3 - número de ranuras, el equipo se incrementa por 2 en comparación con V2. El revestimiento de alta tecnología, hace que sea más fácil moverse y reduce el daño hecho 10%.",
       "Avatar V3 - nombre d'emplacements, l'équipement est augmentée par 2 par rapport à V2. La doublure high-tech, il est plus facile de se déplacer et de réduire les dommages causés 10%.",
       "Avatar V3 - numero di slot, l'apparecchiatura è aumentata di 2 in confronto con V2. Il rivestimento high-tech, rende più facile muoversi e riduce il danno fatto 10%."
    };
    /// <summary>
    /// Seven description arrays, str_txtaddupg0 to str_txtaddupg6, follow, while upgrade_add_game
    /// has 16 slots. The counts are not tied together in this class.
    /// </summary>
    public static string[] str_txtaddupg0 = new string[]
    {
       "Генератор мощности - увеличивает дальность стрельбы энергетического оружия.",
	   "Generator power - increases the shooting range energy weapon.",
	   "Generatorleistung - erhöht den Schießstand Energiewaffe.",
	   "Potencia del generador - aumenta el arma de energía campo de tiro.",
	   "Puissance du générateur - augmente l'arme de tir de l'énergie de gamme.",
	   "Potenza del generatore - aumenta l'arma intervallo di energia tiro."
    };
    public static string[] str_txtaddupg1 = new string[]
    {
       "Генератор порталов - позволяет создать портал, для Телепортаций на базу. ",
	   "Portal Generator - allows you to create a portal to teleport to the base.",
	   "Portal Generator - ermöglicht es Ihnen, ein Portal, um mit der Basis teleportieren zu erstellen.",
	   "Portal Generator - le permite crear un portal para teletransportarse a la base.",
	   "Portal Generator - vous permet de créer un portail pour se téléporter à la base.",
	   "Portal Generator - permette di creare un portale di teletrasporto alla base."
    };
    public static string[] str_txtaddupg2 = new string[]
    {
       "Генератор урона - в автоматическом режиме наносит урон противникам в радусе.",
	   "Generator damage - automatically deals damage to enemies within a radius.",
	   "Generator Schäden - befasst sich automatisch Schaden an Gegnern innerhalb eines Radius.",
	   "Daños Generador - se ocupa automáticamente daño a los enemigos en un radio.",
	   "Générateur de dommages - traite automatiquement des dégâts aux ennemis dans un rayon.",
	   "Danno Generator - infligge automaticamente danni ai nemici entro un raggio."
    };
    public static string[] str_txtaddupg3 = new string[]
    {
       "Генератор заморозки - в автоматическом режиме замедляет противников.",
	   "Generator freezing - automatically slows enemies.",
	   "Generator Gefrierpunkt - verlangsamt automatisch Feinde.",
	   "Generador de congelación - frena automáticamente enemigos.",
	   "Générateur de congélation - ralentit automatiquement ennemis.",
	   "Generatore di congelamento - rallenta automaticamente nemici."
    };
    /// <summary>
    /// The percentages in these descriptions are plain text. No number in this class applies them.
    /// </summary>
    public static string[] str_txtaddupg4 = new string[]
    {
       "Дополнительный склад - увеличивает на 50% вместимость склада. Аватар может больше переносить ресурсов. ",
	   "Additional stock - increases of 50% storage capacity. Avatar can no longer tolerate resources.",
	   "Zusätzliche Lager - steigt von 50% Speicherkapazität. Avatar kann nicht länger tolerieren Ressourcen.",
	   "Acciones adicionales - los aumentos de capacidad de almacenamiento de 50%. Avatar ya no puede tolerar los recursos.",
	   "Actions supplémentaires - des augmentations de la capacité de stockage de 50%. Avatar ne peut plus tolérer les ressources.",
	   "Archivio supplementare - un aumento del 50% la capacità di archiviazione. Avatar non può più tollerare le risorse."
    };
    public static string[] str_txtaddupg5 = new string[]
    {
       "Энергетическое поле - На 30% уменьшает воздействия атак противника.",
	   "The energy field - 30% reduction in the impact of attacks.",
	   "Das Energiefeld - 30% Reduktion der Auswirkungen von Angriffen.",
	   "El campo de energía - 30% de reducción en el impacto de los ataques.",
	   "Le domaine de l'énergie - 30% de réduction de l'impact des attaques.",
	   "Il campo di energia - riduzione del 30% l'impatto degli attacchi."
    };
    public static string[] str_txtaddupg6 = new string[]
    {
       "Точный выстрел - позволяет на 100% нанести больше урона.",
	   "Accurate shot - allows 100% cause more damage.",
	   "Präzisen Schuss - ermöglicht 100% mehr Schaden verursachen.",
	   "Disparo certero - permite 100% causa más daño.",
	   "Tir précis - permet 100% causer plus de dommages.",
	   "Tiro preciso - permette al 100% causa più danni."
    };
    /// <summary>
    /// str_equipment is the last localized label, six entries in the shared order.
    /// </summary>
    public static string[] str_equipment = new string[]
    {
       "Снаряжение","equipment","Ausrüstung","equipo", "équipement","attrezzatura"
    };

}
