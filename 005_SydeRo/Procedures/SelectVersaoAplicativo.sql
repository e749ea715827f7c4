CREATE PROCEDURE [dbo].[SelectVersaoAplicativo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's latest active app version (highest number).
    SELECT TOP 1 V.Id, V.Nome, V.Descricao, V.Numero, V.[URL], V.IdEmpresa, V.Ativo, V.DataInclusao, V.DataAtualizacao
    FROM [dbo].[VersaoApp] V
    WHERE V.IdEmpresa = @IdEmpresa
      AND V.Ativo = 1
    ORDER BY V.Numero DESC
END
