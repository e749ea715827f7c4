CREATE PROCEDURE [dbo].[SelectTabsPerformanceAluno]
    @IdAluno INT
AS
BEGIN
    -- The performance tabs of the student's company, active ones in their order.
    SELECT T.Id, T.Ativo, T.DataInclusao, T.DataAtualizacao,
           T.Nome, T.Descricao, T.Ordem, T.IdEmpresa
    FROM [dbo].[TipoTabPerformance] T
    INNER JOIN [dbo].[Aluno] A ON A.IdEmpresa = T.IdEmpresa
    WHERE A.Id = @IdAluno AND T.Ativo = 1
    ORDER BY T.Ordem
END
