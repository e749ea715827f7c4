CREATE PROCEDURE [dbo].[SelectFotosProcesso]
    @IdProcesso INT,
    @CaminhoImagemFuncionalidade NVARCHAR(500) = NULL
AS
BEGIN
    -- The active photos of one process, oldest first: the feature images kept under the process's
    -- GUID, addressed under @CaminhoImagemFuncionalidade, with their GUID, note, the process's user
    -- and when.
    SELECT I.Id, I.ObjetoGUID AS GUID, ISNULL(@CaminhoImagemFuncionalidade, '') + I.Imagem AS Imagem, I.Observacao, U.Nome AS Executor, I.DataInclusao
    FROM [dbo].[Processo] P
    INNER JOIN [dbo].[ImagemFuncionalidadeIndicador] I ON I.TabelaPrimeiroNivelGUID = P.GUID AND I.Ativo = 1
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    WHERE P.Id = @IdProcesso
    ORDER BY I.DataInclusao, I.Id
END
