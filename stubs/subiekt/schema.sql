-- Zastępnik (stand-in) bazy Subiekta GT (SQL Server) w PostgreSQL: tylko tabele i kolumny, które nazywają
-- zapytania dodatku, typy jak z SQL Servera (money -> numeric(19,4), bit -> boolean, int -> integer,
-- datetime -> timestamp), oraz obiekty zgodności z T-SQL. Bez danych przykładowych.

CREATE TABLE adr__Ewid (adr_Id integer PRIMARY KEY, adr_IdObiektu integer, adr_TypAdresu integer, adr_NIP varchar(20));
CREATE TABLE adr_Historia (adrh_Id integer PRIMARY KEY, adrh_IdAdresu integer, adrh_Symbol varchar(20), adrh_Nazwa varchar(50),
	adrh_NazwaPelna varchar(255), adrh_Kod varchar(8), adrh_Miejscowosc varchar(40), adrh_Adres varchar(60), adrh_NIP varchar(20), adrh_IdPanstwo integer);
CREATE TABLE kh__Kontrahent (kh_Id integer PRIMARY KEY, kh_Osoba boolean, kh_Rodzaj integer, kh_IdGrupa integer,
	kh_NrAnalitykaD varchar(5), kh_NrAnalitykaO varchar(5));
CREATE TABLE sl_GrupaKh (grk_Id integer PRIMARY KEY, grk_Nazwa varchar(50));
CREATE TABLE sl_Panstwo (pa_Id integer PRIMARY KEY, pa_KodPanstwaISO varchar(2), pa_CzlonekUE boolean);
CREATE TABLE sl_Kategoria (kat_Id integer PRIMARY KEY, kat_Nazwa varchar(50));
CREATE TABLE sl_Magazyn (mag_Id integer PRIMARY KEY, mag_Symbol varchar(3), mag_Nazwa varchar(50), mag_Status integer, mag_Glowny boolean);
CREATE TABLE sl_GrupaTw (grt_Id integer PRIMARY KEY, grt_Nazwa varchar(50));
CREATE TABLE sl_FormaPlatnosci (fp_Id integer PRIMARY KEY, fp_Nazwa varchar(50));
CREATE TABLE tw__Towar (tw_Id integer PRIMARY KEY, tw_Symbol varchar(20), tw_Nazwa varchar(50), tw_PodstKodKresk varchar(20),
	tw_KodTowaru varchar(20), tw_IdGrupa integer);
CREATE TABLE dks_Kasa (ks_Id integer PRIMARY KEY, ks_Symbol varchar(5), ks_Nazwa varchar(50), ks_Glowna boolean);
CREATE TABLE rb__RachBankowy (rb_Id integer PRIMARY KEY, rb_TypObiektu integer, rb_IdObiektu integer, rb_Nazwa varchar(50), rb_Bank varchar(50),
	rb_Numer varchar(50), rb_Status varchar(1), rb_Podstawowy boolean);
CREATE TABLE rb_RachBankowyHistoria (rbh_Id integer PRIMARY KEY, rbh_Numer varchar(50));

CREATE TABLE dok__Dokument (dok_Id integer PRIMARY KEY, dok_Typ integer, dok_Podtyp integer, dok_RodzajOperacjiVat integer,
	dok_NrPelny varchar(30), dok_NrPelnyOryg varchar(30), dok_DoDokId integer, dok_DoDokNrPelny varchar(30), dok_Uwagi varchar(500),
	dok_MagId integer, dok_KatId integer, dok_IdPanstwaKonsumenta integer, dok_PlatnikAdreshId integer, dok_OdbiorcaAdreshId integer,
	dok_DataWyst timestamp, dok_DataZakonczenia timestamp, dok_PlatTermin timestamp, dok_StatusKsieg integer DEFAULT 0,
	dok_CenyTyp integer, dok_Waluta varchar(3), dok_WalutaKurs numeric(19,4) DEFAULT 1,
	dok_WartNetto numeric(19,4), dok_WartBrutto numeric(19,4), dok_WartMag numeric(19,4),
	dok_KwWartosc numeric(19,4), dok_KwDoZaplaty numeric(19,4), dok_KwGotowka numeric(19,4), dok_KwKarta numeric(19,4),
	dok_KwKredyt numeric(19,4), dok_KwPrzelew numeric(19,4), dok_KwGotowkaPrzedplata numeric(19,4), dok_KwPrzelewPrzedplata numeric(19,4),
	dok_KartaId integer, dok_KredytId integer);
CREATE TABLE dok_Pozycja (ob_Id integer PRIMARY KEY, ob_DokHanId integer, ob_DoId integer, ob_TowId integer, ob_TowRodzaj integer,
	ob_Opis varchar(255), ob_Znak smallint DEFAULT 1, ob_VatProc numeric(19,4), ob_WartNetto numeric(19,4), ob_WartBrutto numeric(19,4),
	ob_WartVat numeric(19,4), ob_WartMag numeric(19,4), ob_Akcyza boolean, ob_AkcyzaKwota numeric(19,4));
CREATE TABLE dok_OznaczeniaJpkVat (doj_IdDokumentu integer PRIMARY KEY,
	doj_SW boolean, doj_EE boolean, doj_TP boolean, doj_TT_WNT boolean, doj_TT_D boolean, doj_MR_T boolean, doj_MR_UZ boolean,
	doj_I_42 boolean, doj_I_63 boolean, doj_B_SPV boolean, doj_B_SPV_DOSTAWA boolean, doj_B_MPV_PROWIZJA boolean, doj_MPP boolean,
	doj_GTU1 boolean, doj_GTU2 boolean, doj_GTU3 boolean, doj_GTU4 boolean, doj_GTU5 boolean, doj_GTU6 boolean, doj_GTU7 boolean,
	doj_GTU8 boolean, doj_GTU9 boolean, doj_GTU10 boolean, doj_GTU11 boolean, doj_GTU12 boolean, doj_GTU13 boolean);
CREATE TABLE nz__Finanse (nzf_Id integer PRIMARY KEY, nzf_Typ integer, nzf_NumerPelny varchar(30), nzf_Data timestamp, nzf_Tytulem varchar(255),
	nzf_IdKasy integer, nzf_IdRachunku integer, nzf_IdRachunkuHist integer, nzf_IdHistoriiAdresu integer, nzf_TypObiektu integer,
	nzf_IdWaluty varchar(3), nzf_Transfer boolean, nzf_Wartosc numeric(19,4), nzf_WartoscWaluta numeric(19,4), nzf_IdKategorii integer,
	nzf_IdDokumentAuto integer, nzf_Import integer DEFAULT 0);

-- Obiekty zgodności z T-SQL
-- ISNULL(a, b): wynik typu a; '' jako int daje 0, jako bit false; bit z 0 porównywany z 1 (jako int)
CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible AS 'SELECT coalesce($1, $2)' LANGUAGE sql IMMUTABLE;
CREATE FUNCTION isnull(integer, text) RETURNS integer AS 'SELECT coalesce($1, CASE WHEN $2 = '''' THEN 0 ELSE $2::integer END)' LANGUAGE sql IMMUTABLE;
CREATE FUNCTION isnull(boolean, text) RETURNS boolean AS 'SELECT coalesce($1, CASE WHEN $2 = '''' THEN false ELSE $2::boolean END)' LANGUAGE sql IMMUTABLE;
CREATE FUNCTION isnull(boolean, integer) RETURNS integer AS 'SELECT coalesce($1::integer, $2)' LANGUAGE sql IMMUTABLE;
CREATE FUNCTION getdate() RETURNS timestamp AS 'SELECT localtimestamp' LANGUAGE sql STABLE;
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
-- Numer dokumentu bez symbolu na początku (np. 'FS 12/2026' -> '12/2026')
CREATE SCHEMA dbo;
CREATE FUNCTION dbo.fnNr_UsunMnemonik(text) RETURNS text AS 'SELECT ltrim(substr($1, strpos($1, '' '') + 1))' LANGUAGE sql IMMUTABLE;
