CREATE PROCEDURE [dbo].[SelectExercicioPorId]
    @Id INT
AS
BEGIN
    -- One exercise with type, objective and class category.
    SELECT E.Id, E.Ativo, E.DataInclusao, E.DataAtualizacao, E.Descricao, E.IdCategoriaTurma, CT.Nome AS CategoriaTurma,
           E.IdTipoExercicio, TE.Nome AS TipoExercicio, E.IdObjetivoAula AS IdObjetivoExercicio,
           O.Nome AS ObjetivoExercicio, E.IdEmpresa
    FROM [dbo].[Exercicio] E
    LEFT JOIN [dbo].[TipoExercicio] TE ON TE.Id = E.IdTipoExercicio
    LEFT JOIN [dbo].[ObjetivoAula] O ON O.Id = E.IdObjetivoAula
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = E.IdCategoriaTurma
    WHERE E.Id = @Id
END
