CREATE PROCEDURE [dbo].[SelectPlanoAulaAluno]
    @IdEmpresa INT,
    @IdAluno INT,
    @Data DATETIME,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The student's active agendas of the company on that day (the student's own or those of the
    -- student's classes), by start, each with its kind, colour and class, and the exercises of the
    -- class's lesson plan of that day with their images' addresses.
    SELECT AG.Id, T.Descricao AS Tipo, TU.Nome AS Turma, O.Nome AS ObjetivoAula, T.Cor, AG.DataInicio AS DataReferencia, T.Aula,
           ISNULL(E.Id, 0) AS IdExercicio, E.Descricao, E.IdCategoriaTurma, CT.Nome AS CategoriaTurma, E.IdTipoExercicio,
           TE.Nome AS TipoExercicio, E.IdObjetivoAula AS IdObjetivoExercicio, OE.Nome AS ObjetivoExercicio,
           EI.Id AS IdExercicioImagem, @CaminhoImagem + EI.Imagem AS Imagem
    FROM [dbo].[AgendaSports] AG
    INNER JOIN [dbo].[TipoAgendaSports] T ON T.Id = AG.IdTipoAgendaSports
    LEFT JOIN [dbo].[Turma] TU ON TU.Id = AG.IdTurma
    LEFT JOIN [dbo].[PlanoAula] P ON P.IdTurma = AG.IdTurma AND P.Ativo = 1
                                 AND CAST(P.DataReferencia AS DATE) = CAST(AG.DataInicio AS DATE)
    LEFT JOIN [dbo].[ObjetivoAula] O ON O.Id = P.IdObjetivoAula
    LEFT JOIN [dbo].[PlanoAulaExercicio] PE ON PE.IdPlanoAula = P.Id AND PE.Ativo = 1
    LEFT JOIN [dbo].[Exercicio] E ON E.Id = PE.IdExercicio
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = E.IdCategoriaTurma
    LEFT JOIN [dbo].[TipoExercicio] TE ON TE.Id = E.IdTipoExercicio
    LEFT JOIN [dbo].[ObjetivoAula] OE ON OE.Id = E.IdObjetivoAula
    LEFT JOIN [dbo].[ExercicioImagem] EI ON EI.IdExercicio = E.Id AND EI.Ativo = 1
    WHERE AG.Ativo = 1
      AND T.IdEmpresa = @IdEmpresa
      AND CAST(AG.DataInicio AS DATE) = CAST(@Data AS DATE)
      AND (EXISTS (SELECT 1 FROM [dbo].[AgendaAlunoSports] X WHERE X.IdAgendaSports = AG.Id AND X.IdAluno = @IdAluno AND X.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[AlunoTurma] X WHERE X.IdTurma = AG.IdTurma AND X.IdAluno = @IdAluno AND X.Ativo = 1))
    ORDER BY AG.DataInicio, AG.Id, PE.Ordem, E.Id, EI.Id
END
