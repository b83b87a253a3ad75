/*
 * Maps a text key and a language code to a fixed display string using nested if/else chains. The
 * outer chain picks the key, and the inner chain picks one of eight codes: eng, rom, ita, ger,
 * fra, jap, chi and arb. All text is hard-coded in the method, so nothing has to be loaded or
 * initialised before a call. An unmatched key or code, including null, yields an empty string
 * rather than an exception. The class holds no fields, so every call depends only on its two
 * arguments.
 */
using System;
using UnityEngine;

/// <summary>
/// The class derives from MonoBehaviour, but its only member is static, so callers use Translate.de
/// directly and need no instance or scene object.
/// </summary>
[Serializable]
public class Translate : MonoBehaviour
{
    /// <summary>
    /// Both arguments are compared with ==, which for strings is an ordinal, case-sensitive match,
    /// so "Money" or "ENG" finds nothing. For example, de("money", "ger") fails the tests for
    /// steering through progress, enters the money block, skips eng, rom and ita, and returns
    /// "Geld". By contrast, de("money", "spa") enters the same block, matches no code and returns
    /// the empty string.
    /// </summary>
    public static string de(string what, string lang)
    {
        // Stays empty unless both tests in one block match. No fallback to eng happens here, so a
        // caller that wants English when a code is unknown must check for the empty string and
        // call again itself.
        string s = string.Empty;

		// Each key appears in exactly one branch, so the order of branches changes only how many
		// comparisons a lookup makes, not which text comes back. A new key needs a branch with all
		// eight codes; any code left out returns empty text for that key.
		if (what == "steering")
		{
			// Every block tests the codes in the same order. Because the codes are distinct, at
			// most one assignment runs per call.
			if (lang == "eng") s = "Steering Sensitivity";
			else if (lang == "rom") s = "Sensibilitate de directie";
			else if (lang == "ita") s = "Sensibilità dello sterzo";
			else if (lang == "ger") s = "Lenkempfindlichkeit";
			else if (lang == "fra") s = "Sensibilité de direction";
			else if (lang == "jap") s = "ステアリング感度";
			else if (lang == "chi") s = "转向灵敏度";
			else if (lang == "arb") s = "توجيه الحساسية";
		}
		else if (what == "selectyourskills")
		{
			if (lang == "eng") s = "Select Your Skills";
			else if (lang == "rom") s = "Alege-ti nivelul";
			else if (lang == "ita") s = "Scegli il nivello";
			else if (lang == "ger") s = "Wählen Sie Ihre Fähigkeiten";
			else if (lang == "fra") s = "Sélectionner vos compétences";
			else if (lang == "jap") s = "あなたのスキルを選択";
			else if (lang == "chi") s = "选择你的技能";
			else if (lang == "arb") s = "حدد مهاراتك";
		}
		else if (what == "amateur")
		{
			// Some translations equal the English text, such as Amateur in German and French, so
			// an unchanged word on screen does not mean the lookup fell through.
			if (lang == "eng") s = "Amateur";
			else if (lang == "rom") s = "Amator";
			else if (lang == "ita") s = "Dilettante";
			else if (lang == "ger") s = "Amateur";
			else if (lang == "fra") s = "Amateur";
			else if (lang == "jap") s = "素人";
			else if (lang == "chi") s = "业余";
			else if (lang == "arb") s = "هاو";
		}
		else if (what == "professional")
		{
			if (lang == "eng") s = "Professional";
			else if (lang == "rom") s = "Profesionist";
			else if (lang == "ita") s = "Professionista";
			else if (lang == "ger") s = "Professionell";
			else if (lang == "fra") s = "Professionnel";
			else if (lang == "jap") s = "プロ";
			else if (lang == "chi") s = "专业的";
			else if (lang == "arb") s = "محترف";
		}
		else if (what == "areyousure")
		{
			// Punctuation is part of each literal, and the jap and chi texts already end in
			// full-width question marks, so a caller appending its own mark would show two.
			if (lang == "eng") s = "Are you sure?";
			else if (lang == "rom") s = "Esti sigur?";
			else if (lang == "ita") s = "Sei sicuro?";
			else if (lang == "ger") s = "Sind Sie sicher?";
			else if (lang == "fra") s = "Etes-vous sûr?";
			else if (lang == "jap") s = "本当に宜しいですか？";
			else if (lang == "chi") s = "你确定吗？";
			else if (lang == "arb") s = "هل أنت متأكد؟";
		}
		else if (what == "progress")
		{
			if (lang == "eng") s = "Progress";
			else if (lang == "rom") s = "Progres";
			else if (lang == "ita") s = "Progresso";
			else if (lang == "ger") s = "Fortschritt";
			else if (lang == "fra") s = "Progrès";
			else if (lang == "jap") s = "進捗";
			else if (lang == "chi") s = "进步";
			else if (lang == "arb") s = "تقدم";
		}
		else if (what == "money")
		{
			// The French text for money is the same word as the French text for silver further
			// down, so a returned string cannot always be mapped back to a single key.
			if (lang == "eng") s = "Money";
			else if (lang == "rom") s = "Bani";
			else if (lang == "ita") s = "Soldi";
			else if (lang == "ger") s = "Geld";
			else if (lang == "fra") s = "Argent";
			else if (lang == "jap") s = "お金";
			else if (lang == "chi") s = "钱";
			else if (lang == "arb") s = "نقود";
		}
		else if (what == "swipe")
		{
			// Long sentences are returned whole; nothing here wraps or shortens them, so fitting
			// them on screen is up to whatever displays the result.
			if (lang == "eng") s = "Swipe the map to find all the world locations";
			else if (lang == "rom") s = "Trageți harta pentru a găsi toate locațiile din lume";
			else if (lang == "ita") s = "Scorri la mappa per individuare tutti i luoghi del mondo";
			else if (lang == "ger") s = "Swipe die Karte, um alle weltweit Standorte zu finden";
			else if (lang == "fra") s = "Faites glisser la carte pour trouver tous les endroits du monde";
			else if (lang == "jap") s = "世界中の場所を見つけるために、スワイプマップ";
			else if (lang == "chi") s = "刷地图找到世界上所有的位置";
			else if (lang == "arb") s = "انتقاد الخريطة لتجد كل مواقع العالم";
		}
		else if (what == "buyfirstcar")
		{
			if (lang == "eng") s = "Please buy your first car!";
			else if (lang == "rom") s = "Cumpara-ti prima masina!";
			else if (lang == "ita") s = "Comprati la prima auto!";
			else if (lang == "ger") s = "Bitte kaufen Sie Ihr erstes Auto!";
			else if (lang == "fra") s = "S'il vous plaît acheter votre première voiture!";
			else if (lang == "jap") s = "あなたの最初の車を買ってください！";
			else if (lang == "chi") s = "请购买你的第一辆车！";
			else if (lang == "arb") s = "يرجى شراء أول سيارة لك!";
		}
		else if (what == "handling")
		{
			if (lang == "eng") s = "Handling";
			else if (lang == "rom") s = "Control";
			else if (lang == "ita") s = "Controllo";
			else if (lang == "ger") s = "Handhabung";
			else if (lang == "fra") s = "Manipulation";
			else if (lang == "jap") s = "取り扱い";
			else if (lang == "chi") s = "处理";
			else if (lang == "arb") s = "معالجة";
		}
		else if (what == "speed")
		{
			// Each call returns one label, so fetching handling, speed and acceleration takes
			// three separate passes through the key chain, each stopping at its own block.
			if (lang == "eng") s = "Speed";
			else if (lang == "rom") s = "Viteza";
			else if (lang == "ita") s = "Velocità";
			else if (lang == "ger") s = "Geschwindigkeit";
			else if (lang == "fra") s = "Vitesse";
			else if (lang == "jap") s = "スピード";
			else if (lang == "chi") s = "速度";
			else if (lang == "arb") s = "سرعة";
		}
		else if (what == "acceleration")
		{
			if (lang == "eng") s = "Acceleration";
			else if (lang == "rom") s = "Acceleratie";
			else if (lang == "ita") s = "Accelerazione";
			else if (lang == "ger") s = "Beschleunigung";
			else if (lang == "fra") s = "Accélération";
			else if (lang == "jap") s = "加速";
			else if (lang == "chi") s = "促进";
			else if (lang == "arb") s = "تسارع";
		}
		else if (what == "unlocked")
		{
			if (lang == "eng") s = "Unlocked";
			else if (lang == "rom") s = "Deblocat";
			else if (lang == "ita") s = "Sbloccato";
			else if (lang == "ger") s = "Entriegelt";
			else if (lang == "fra") s = "Débloqué";
			else if (lang == "jap") s = "ロック解除";
			else if (lang == "chi") s = "解锁";
			else if (lang == "arb") s = "مفتوحة";
		}
		else if (what == "upgrade")
		{
			// The Romanian value is the same as the English one, so eng and rom return identical
			// text for this key.
			if (lang == "eng") s = "Upgrade";
			else if (lang == "rom") s = "Upgrade";
			else if (lang == "ita") s = "Kit";
			else if (lang == "ger") s = "Verbessern";
			else if (lang == "fra") s = "Améliorer";
			else if (lang == "jap") s = "アップグレード";
			else if (lang == "chi") s = "升级";
			else if (lang == "arb") s = "ترقية";
		}
		else if (what == "current")
		{
			if (lang == "eng") s = "Current";
			else if (lang == "rom") s = "Curent";
			else if (lang == "ita") s = "Corrente";
			else if (lang == "ger") s = "Aktuell";
			else if (lang == "fra") s = "Courant";
			else if (lang == "jap") s = "アクティブ";
			else if (lang == "chi") s = "​​活跃";
			else if (lang == "arb") s = "نشط";
		}
		else if (what == "nomoney")
		{
			if (lang == "eng") s = "Not enough money!";
			else if (lang == "rom") s = "Nu ai destui bani!";
			else if (lang == "ita") s = "Non hai abbastanza soldi!";
			else if (lang == "ger") s = "Nicht genug Geld!";
			else if (lang == "fra") s = "Pas assez d'argent!";
			else if (lang == "jap") s = "お金が足りない！";
			else if (lang == "chi") s = "没有足够的钱！";
			else if (lang == "arb") s = "لا ما يكفي من المال!";;
		}
		else if (what == "getcoins")
		{
			// getcoins and the two removeads keys further down are separate entries with different
			// texts, so changing one leaves the others as they are.
			if (lang == "eng") s = "Get Coins";
			else if (lang == "rom") s = "Cumpara bani";
			else if (lang == "ita") s = "Compra soldi";
			else if (lang == "ger") s = "Erhalte Münzen";
			else if (lang == "fra") s = "Récupère des pièces";
			else if (lang == "jap") s = "コインをゲット";
			else if (lang == "chi") s = "得到金币";
			else if (lang == "arb") s = "الحصول على عملات معدنية";
		}
		else if (what == "close")
		{
			if (lang == "eng") s = "Close";
			else if (lang == "rom") s = "Inchide";
			else if (lang == "ita") s = "Chiudi";
			else if (lang == "ger") s = "Schließen";
			else if (lang == "fra") s = "Fermer";
			else if (lang == "jap") s = "閉じる";
			else if (lang == "chi") s = "关闭";
			else if (lang == "arb") s = "أغلق";
		}
		else if (what == "pause")
		{
			if (lang == "eng") s = "Pause";
			else if (lang == "rom") s = "Pauza";
			else if (lang == "ita") s = "Pausa";
			else if (lang == "ger") s = "Pause";
			else if (lang == "fra") s = "Pause";
			else if (lang == "jap") s = "休止";
			else if (lang == "chi") s = "暂停";
			else if (lang == "arb") s = "وقفة";
		}
		else if (what == "resume")
		{
			if (lang == "eng") s = "Resume";
			else if (lang == "rom") s = "Continua";
			else if (lang == "ita") s = "Riprendi";
			else if (lang == "ger") s = "Fortsetzen";
			else if (lang == "fra") s = "Reprendre";
			else if (lang == "jap") s = "再開する";
			else if (lang == "chi") s = "恢复";
			else if (lang == "arb") s = "استأنف";
		}
		else if (what == "restart")
		{
			if (lang == "eng") s = "Restart";
			else if (lang == "rom") s = "Reincepe";
			else if (lang == "ita") s = "Ricomincia";
			else if (lang == "ger") s = "Wider Starten";
			else if (lang == "fra") s = "Recommencer";
			else if (lang == "jap") s = "再起動";
			else if (lang == "chi") s = "重新开始";
			else if (lang == "arb") s = "إعادة تشغيل";
		}
		else if (what == "mainmenu")
		{
			// The menu labels from pause to retry are independent keys, so editing one translation
			// here affects only calls made with that exact key.
			if (lang == "eng") s = "Main Menu";
			else if (lang == "rom") s = "Meniu Principal";
			else if (lang == "ita") s = "Menù Principale";
			else if (lang == "ger") s = "Hauptmenü";
			else if (lang == "fra") s = "Menu principal";
			else if (lang == "jap") s = "メインメニュー";
			else if (lang == "chi") s = "主菜单";
			else if (lang == "arb") s = "القائمة الرئيسية";
		}
		else if (what == "retry")
		{
			if (lang == "eng") s = "Retry";
			else if (lang == "rom") s = "Mai Incearca";
			else if (lang == "ita") s = "Riprova";
			else if (lang == "ger") s = "Wiederholen";
			else if (lang == "fra") s = "Refaire";
			else if (lang == "jap") s = "リトライ";
			else if (lang == "chi") s = "重试";
			else if (lang == "arb") s = "إعادة المحاولة";
		}
		else if (what == "50percent")
		{
			// The percent figure is part of each literal and this method does no formatting, so
			// the number shown is fixed at 50 in every language.
			if (lang == "eng") s = "You have to complete over 50% of the game!";
			else if (lang == "rom") s = "Trebuie sa completezi jocul peste 50%!";
			else if (lang == "ita") s = "Devi completare il gioco oltre il 50%!";
			else if (lang == "ger") s = "Sie müssen über 50% des Spiels zu vollenden!";
			else if (lang == "fra") s = "Vous devez remplir plus de 50% du jeu!";
			else if (lang == "jap") s = "あなたは、ゲームの50％以上が完了しなければなりません！";
			else if (lang == "chi") s = "你必须完成50％以上的游戏！";
			else if (lang == "arb") s = "لديك لإكمال أكثر من 50٪ من لعبة!";
		}
		else if (what == "gold")
		{
			if (lang == "eng") s = "Gold";
			else if (lang == "rom") s = "Aur";
			else if (lang == "ita") s = "Oro";
			else if (lang == "ger") s = "Gold";
			else if (lang == "fra") s = "Or";
			else if (lang == "jap") s = "ゴールド";
			else if (lang == "chi") s = "金";
			else if (lang == "arb") s = "الذهب";
		}
		else if (what == "silver")
		{
			// Gold, silver and bronze each have their own key and block; nothing derives one from
			// another.
			if (lang == "eng") s = "Silver";
			else if (lang == "rom") s = "Argint";
			else if (lang == "ita") s = "Argento";
			else if (lang == "ger") s = "Silber";
			else if (lang == "fra") s = "Argent";
			else if (lang == "jap") s = "シルバー";
			else if (lang == "chi") s = "银";
			else if (lang == "arb") s = "فضة";
		}
		else if (what == "bronze")
		{
			if (lang == "eng") s = "Bronze";
			else if (lang == "rom") s = "Bronz";
			else if (lang == "ita") s = "Bronzo";
			else if (lang == "ger") s = "Bronze";
			else if (lang == "fra") s = "Bronze";
			else if (lang == "jap") s = "青銅";
			else if (lang == "chi") s = "青铜";
			else if (lang == "arb") s = "برونز";
		}
		else if (what == "beat")
		{
			// The key beat returns countdown text. The first five codes all return the same
			// English word "Countdown", and only jap, chi and arb have their own wording.
			if (lang == "eng") s = "Countdown";
			else if (lang == "rom") s = "Countdown";
			else if (lang == "ita") s = "Countdown";
			else if (lang == "ger") s = "Countdown";
			else if (lang == "fra") s = "Countdown";
			else if (lang == "jap") s = "カウントダウン";
			else if (lang == "chi") s = "倒计时";
			else if (lang == "arb") s = "العد التنازلي";
		}
		else if (what == "removeads")
		{
			// The removeads2 branch after this block has no braces. It still works because its
			// whole inner if/else chain counts as one statement. However, an else added after it
			// would attach to that chain's last lang test rather than to the key tests, so a key
			// placed after it is reached only if that chain is wrapped in braces.
			if (lang == "eng") s = "Remove ads and get coins!";
			else if (lang == "rom") s = "Elimina reclamele si adauga bani!";
			else if (lang == "ita") s = "Rimuovi la pubblicità e aggiungi soldi!";
			else if (lang == "ger") s = "Entfernen Sie Anzeigen und fügen Sie Geld!";
			else if (lang == "fra") s = "Supprimer les annonces et ajouter de l'argent!";
			else if (lang == "jap") s = "広告を削除して、お金を追加してください！";
			else if (lang == "chi") s = "删除广告，并加钱！";
			else if (lang == "arb") s = "إزالة الإعلانات وإضافة المال!";
		}
		else if (what == "removeads2")
			if (lang == "eng") s = "For every purchase the ads will be removed on next restart!";
			else if (lang == "rom") s = "Pentru fiecare cumpărare anunțurile vor fi eliminate pe următoarea repornire!";
			else if (lang == "ita") s = "Per ogni acquisto gli annunci saranno rimossi al riavvio successivo!";
			else if (lang == "ger") s = "Für jeden Einkauf die Anzeigen werden beim nächsten Neustart entfernt werden!";
			else if (lang == "fra") s = "Pour chaque achat, les annonces seront supprimées au redémarrage suivant!";
			else if (lang == "jap") s = "すべての購入のための広告は、次の再起動時に削除されます！";
			else if (lang == "chi") s = "对于每一个购买​​的广告将被删除，在下次重新启动！";
			else if (lang == "arb") s = "وبالنسبة كل عملية شراء تتم إزالة الإعلانات على إعادة التشغيل التالي!";;

        // Returns either one of the literals above or the empty string it started with, never
        // null, so callers can use the result without a null check.
        return s;
    }
}
