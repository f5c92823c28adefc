-- Parametry dodatku Export2WAPRO, przechowywane w bazie Subiekta GT
CREATE TABLE Export2WAPRO_Parametry (
	par_Nazwa VARCHAR(50) NOT NULL PRIMARY KEY,
	par_Wartosc VARCHAR(500) NULL
);

INSERT INTO Export2WAPRO_Parametry (par_Nazwa, par_Wartosc) VALUES ('Katalog', '');
INSERT INTO Export2WAPRO_Parametry (par_Nazwa, par_Wartosc) VALUES ('DetalistaPAi', '0');
INSERT INTO Export2WAPRO_Parametry (par_Nazwa, par_Wartosc) VALUES ('DetalistaFS', '0');
INSERT INTO Export2WAPRO_Parametry (par_Nazwa, par_Wartosc) VALUES ('PrzedrostekSGT', '0');
