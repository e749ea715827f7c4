CREATE PROCEDURE [dbo].[SelectExercicio]
    @IdEmpresa INT,
    @CampoBusca VARCHAR(200) = NULL
AS
BEGIN
    -- The company's exercises whose description holds the search text, with type, objective and
    -- class category, active ones first, by description.
    SELECT E.Id, E.Ativo, E.DataInclusao, E.DataAtualizacao, E.Descricao, E.IdCategoriaTurma, CT.Nome AS CategoriaTurma,
           E.IdTipoExercicio, TE.Nome AS TipoExercicio, E.IdObjetivoAula AS IdObjetivoExercicio,
           O.Nome AS ObjetivoExercicio, E.IdEmpresa
    FROM [dbo].[Exercicio] E
    LEFT JOIN [dbo].[TipoExercicio] TE ON TE.Id = E.IdTipoExercicio
    LEFT JOIN [dbo].[ObjetivoAula] O ON O.Id = E.IdObjetivoAula
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = E.IdCategoriaTurma
    WHERE E.IdEmpresa = @IdEmpresa AND E.Descricao LIKE '%' + ISNULL(@CampoBusca, '') + '%'
    ORDER BY E.Ativo DESC, E.Descricao
END
