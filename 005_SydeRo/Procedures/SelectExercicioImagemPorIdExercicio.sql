CREATE PROCEDURE [dbo].[SelectExercicioImagemPorIdExercicio]
    @IdExercicio INT,
    @CaminhoImagem VARCHAR(500) = NULL
AS
BEGIN
    -- An exercise's active pictures, with the picture folder's address before each file name.
    SELECT I.Id, I.Ativo, I.DataInclusao, I.DataAtualizacao, I.IdExercicio, I.GUID,
           ISNULL(@CaminhoImagem, '') + I.Imagem AS Imagem
    FROM [dbo].[ExercicioImagem] I
    WHERE I.IdExercicio = @IdExercicio AND I.Ativo = 1
    ORDER BY I.Id
END
