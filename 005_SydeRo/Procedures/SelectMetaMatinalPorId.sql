CREATE PROCEDURE [dbo].[SelectMetaMatinalPorId]
    @Id INT
AS
BEGIN
    -- One morning goal (a seller's goal for a product in a month).
    SELECT M.Id, M.IdProduto, M.IdUsuario, M.Valor, M.Sugestao, M.Mes, M.Ano, M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[MetaMatinal] M
    WHERE M.Id = @Id
END
