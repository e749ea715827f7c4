CREATE PROCEDURE [dbo].[SelectPainel]
    @IdEmpresa INT
AS
BEGIN
    -- The company's panel page (the latest active one).
    SELECT TOP 1 P.Pagina
    FROM [dbo].[Painel] P
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
    ORDER BY P.Id DESC
END
