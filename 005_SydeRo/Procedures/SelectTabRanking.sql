CREATE PROCEDURE [dbo].[SelectTabRanking]
    @IdEmpresa INT
AS
BEGIN
    -- The ranking tabs: the active ranking types (domain TipoRanking, 6700), the same for every
    -- company, in their order.
    SELECT V.Id, V.Nome, V.Descricao, V.IdDominio, V.Ativo, V.DataInclusao, V.DataAtualizacao
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 6700
      AND V.Ativo = 1
    ORDER BY V.Id
END
