-- Schema of the database branch of ValriRex (ServerMode Local, DataSource other than Local).
-- ReadFromDatabase calls the two procedures below through SqlUtility; each returns its XML as text.
-- Load it with: sqlcmd -S "(localdb)\MSSQLLocalDB" -d Calranex -i CalranexSchema.sql

CREATE TABLE dbo.CalranexMenu
(
    HierarchyXml NVARCHAR(MAX) NOT NULL
);
GO

CREATE TABLE dbo.CalranexProduct
(
    ProductID NVARCHAR(50) NOT NULL PRIMARY KEY,
    ProductXml NVARCHAR(MAX) NOT NULL
);
GO

-- Returns the menu hierarchy (the Hierarchy element of Hierarchy.99_99.xml).
CREATE PROCEDURE dbo.uspCalranexMenuDetails
AS
BEGIN
    SET NOCOUNT ON;
    SELECT HierarchyXml FROM dbo.CalranexMenu;
END
GO

-- Returns the product element whose productID is given as <root><productId>...</productId></root>.
CREATE PROCEDURE dbo.uspCalranexProductDetails
    @inputXML XML,
    @OperationName NVARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @productId NVARCHAR(50) = @inputXML.value('(/root/productId)[1]', 'NVARCHAR(50)');
    SELECT ProductXml FROM dbo.CalranexProduct WHERE ProductID = @productId;
END
GO
