CREATE PROCEDURE [dbo].[SelectImposto]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The company's active taxes, by name.
    SELECT I.Id, I.Nome, I.Descricao, I.Ativo
    FROM [dbo].[Imposto] I
    WHERE I.IdEmpresa = @IdEmpresa
      AND I.Ativo = 1
    ORDER BY I.Nome
END
