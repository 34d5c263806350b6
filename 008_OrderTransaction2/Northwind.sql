CREATE TABLE Products (
    ProductID int PRIMARY KEY,
    UnitsInStock smallint CHECK (UnitsInStock >= 0),
    UnitsOnOrder smallint CHECK (UnitsOnOrder >= 0)
);
INSERT INTO Products (ProductID, UnitsInStock, UnitsOnOrder) VALUES (2, 17, 40);
INSERT INTO Products (ProductID, UnitsInStock, UnitsOnOrder) VALUES (5, 0, 0);
