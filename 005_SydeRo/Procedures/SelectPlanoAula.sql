CREATE PROCEDURE [dbo].[SelectPlanoAula]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @CampoBusca VARCHAR(200) = NULL
AS
BEGIN
    -- The company's lesson plans of the schools listed (ids joined by commas; NULL or empty: all)
    -- whose class or objective holds the search text, with their count of active exercises,
    -- active ones first, newest date first.
    SELECT P.Id, P.Ativo, P.DataInclusao, P.DataAtualizacao, P.IdEmpresa, P.IdCliente, P.IdTurma, T.Nome AS Turma,
           P.IdObjetivoAula, O.Nome AS ObjetivoAula, P.DataReferencia,
           (SELECT COUNT(*) FROM [dbo].[PlanoAulaExercicio] X WHERE X.IdPlanoAula = P.Id AND X.Ativo = 1) AS QtdeExercicios
    FROM [dbo].[PlanoAula] P
    LEFT JOIN [dbo].[Turma] T ON T.Id = P.IdTurma
    INNER JOIN [dbo].[ObjetivoAula] O ON O.Id = P.IdObjetivoAula
    WHERE P.IdEmpresa = @IdEmpresa
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(P.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(T.Nome, '') LIKE '%' + ISNULL(@CampoBusca, '') + '%' OR O.Nome LIKE '%' + ISNULL(@CampoBusca, '') + '%')
    ORDER BY P.Ativo DESC, P.DataReferencia DESC, P.Id DESC
END
