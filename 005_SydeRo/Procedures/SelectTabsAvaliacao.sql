CREATE PROCEDURE [dbo].[SelectTabsAvaliacao]
    @IdEmpresa INT
AS
BEGIN
    -- The app's evaluation tabs: the active evaluation status kinds (they belong to no company),
    -- each named by the domain value of the same code.
    SELECT T.Id AS IdStatusAvaliacao, V.Nome
    FROM [dbo].[TipoStatusAvaliacao] T
    LEFT JOIN [dbo].[Valor] V ON V.Id = T.Id
    WHERE T.Ativo = 1
    ORDER BY T.Id
END
