-- Stand-in for the Paradox tables: an SQLite file read through the SQLite3 ODBC driver.
CREATE TABLE Transactions (TranID INTEGER, ItemNum TEXT);
CREATE TABLE Descriptions (TranID INTEGER, ItemNum TEXT);
-- TranID 1 is kept (same item number once stripped), 2 has another item number, 3 has no transaction.
INSERT INTO Transactions VALUES (1, 'AB-12 3'), (2, 'CD456');
INSERT INTO Descriptions VALUES (1, 'AB123'), (2, 'CD457'), (3, 'EF789');
