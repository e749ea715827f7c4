CREATE PROCEDURE [dbo].[SelectMetodologiaPorId]
    @Id INT
AS
BEGIN
    -- One methodology.
    SELECT M.Id, M.Titulo, M.Descricao, M.Ordem, M.IdEmpresa, M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[Metodologia] M
    WHERE M.Id = @Id
END
