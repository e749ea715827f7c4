CREATE PROCEDURE [dbo].[SelectPlanoAulaApp]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The company's active lesson plans of the classes on the user's (teacher's) active agendas,
    -- by date, one row per exercise of the plan in its order and image of the exercise (with its
    -- address), with the lesson's and the exercise's goals, the category and kind.
    SELECT P.Id, P.IdTurma, T.Nome AS Turma, P.IdObjetivoAula, O.Nome AS ObjetivoAula, P.DataReferencia,
           ISNULL(E.Id, 0) AS IdExercicio, E.Descricao, ISNULL(E.IdCategoriaTurma, 0) AS IdCategoriaTurma, CT.Nome AS CategoriaTurma,
           ISNULL(E.IdTipoExercicio, 0) AS IdTipoExercicio, TE.Nome AS TipoExercicio, ISNULL(E.IdObjetivoAula, 0) AS IdObjetivoExercicio, OE.Nome AS ObjetivoExercicio,
           ISNULL(EI.Id, 0) AS IdExercicioImagem, EI.GUID, @CaminhoImagem + EI.Imagem AS Imagem
    FROM [dbo].[PlanoAula] P
    INNER JOIN [dbo].[Turma] T ON T.Id = P.IdTurma
    LEFT JOIN [dbo].[ObjetivoAula] O ON O.Id = P.IdObjetivoAula
    LEFT JOIN [dbo].[PlanoAulaExercicio] PE ON PE.IdPlanoAula = P.Id AND PE.Ativo = 1
    LEFT JOIN [dbo].[Exercicio] E ON E.Id = PE.IdExercicio
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = E.IdCategoriaTurma
    LEFT JOIN [dbo].[TipoExercicio] TE ON TE.Id = E.IdTipoExercicio
    LEFT JOIN [dbo].[ObjetivoAula] OE ON OE.Id = E.IdObjetivoAula
    LEFT JOIN [dbo].[ExercicioImagem] EI ON EI.IdExercicio = E.Id AND EI.Ativo = 1
    WHERE T.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[AgendaSports] AG WHERE AG.IdTurma = P.IdTurma AND AG.IdUsuario = @IdUsuario AND AG.Ativo = 1)
    ORDER BY P.DataReferencia, P.Id, PE.Ordem, E.Id, EI.Id
END
