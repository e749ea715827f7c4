CREATE PROCEDURE [dbo].[SelectPlanoAulaPorId]
    @Id INT
AS
BEGIN
    -- One lesson plan with its class, objective and count of active exercises.
    SELECT P.Id, P.Ativo, P.DataInclusao, P.DataAtualizacao, P.IdEmpresa, P.IdCliente, P.IdTurma, T.Nome AS Turma,
           P.IdObjetivoAula, O.Nome AS ObjetivoAula, P.DataReferencia,
           (SELECT COUNT(*) FROM [dbo].[PlanoAulaExercicio] X WHERE X.IdPlanoAula = P.Id AND X.Ativo = 1) AS QtdeExercicios
    FROM [dbo].[PlanoAula] P
    LEFT JOIN [dbo].[Turma] T ON T.Id = P.IdTurma
    INNER JOIN [dbo].[ObjetivoAula] O ON O.Id = P.IdObjetivoAula
    WHERE P.Id = @Id
END
