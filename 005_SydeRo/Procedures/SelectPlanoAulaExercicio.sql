CREATE PROCEDURE [dbo].[SelectPlanoAulaExercicio]
    @IdPlanoAula INT
AS
BEGIN
    -- The exercises of a lesson plan with their type, objective and class category, in their order.
    SELECT X.Id, X.Ativo, X.DataInclusao, X.DataAtualizacao, X.IdPlanoAula, E.Id AS IdExercicio, E.Descricao AS Exercicio, TE.Nome AS TipoExercicio, O.Nome AS ObjetivoExercicio, CT.Nome AS CategoriaTurma
    FROM [dbo].[PlanoAulaExercicio] X
    INNER JOIN [dbo].[Exercicio] E ON E.Id = X.IdExercicio
    LEFT JOIN [dbo].[TipoExercicio] TE ON TE.Id = E.IdTipoExercicio
    LEFT JOIN [dbo].[ObjetivoAula] O ON O.Id = E.IdObjetivoAula
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = E.IdCategoriaTurma
    WHERE X.IdPlanoAula = @IdPlanoAula
    ORDER BY X.Ativo DESC, X.Ordem, X.Id
END
