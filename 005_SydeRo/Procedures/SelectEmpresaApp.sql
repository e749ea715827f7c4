CREATE PROCEDURE [dbo].[SelectEmpresaApp]
    @IdEmpresa INT
AS
BEGIN
    -- The company's name and description (the model holds no logo).
    SELECT E.Id, E.Ativo, E.Nome, E.Descricao, NULL AS Logo
    FROM [dbo].[Empresa] E
    WHERE E.Id = @IdEmpresa
END
